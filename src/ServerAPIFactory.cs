/*
 * Returns a new ExecuteServerAPI on each call; the instances hold no state.
 */
namespace IxteRel
{
    public static class ServerAPIFactory
    {
        public static ExecuteServerAPI CreateServerAPI()
        {
            return new ExecuteServerAPI();
        }
    }
}

/*
 * Analysis kinds, with None as the zero value that a default field takes.
 */
namespace IxteRel
{
	public enum EAnalysisType
	{
		None,
		Spectrum,
		Phase,
		ReflectExt,
	}	
}

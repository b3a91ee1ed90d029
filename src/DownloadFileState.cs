/*
 * Download progress states; the negative ERROR value sets failure apart from normal progress.
 */
namespace IxteRel
{
	public enum DownloadFileState
	{
		ERROR = -1,
		START = 0,
		DOWNLOADING = 1,
		END = 2,
	}
}

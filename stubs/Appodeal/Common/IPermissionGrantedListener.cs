// Stand-in for the Appodeal SDK: the listener of Android permission requests (0 = granted).
namespace AppodealAds.Unity.Common
{
	public interface IPermissionGrantedListener
	{
		void writeExternalStorageResponse(int result);
		void accessCoarseLocationResponse(int result);
	}
}

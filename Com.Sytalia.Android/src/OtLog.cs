using Android.Runtime;

namespace Com.Sytalia.Android
{
	public partial class OtLog
	{
	}
}

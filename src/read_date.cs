/// <summary>
/// Whether this is a developer release, which shows the dev ads and the custom banners.
/// </summary>
public class read_date
{
	public static bool dev_release;
}

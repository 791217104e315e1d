/*
 * Rewrites image URLs that use either of two plain-HTTP development media ports to the HTTPS port
 * on the same host. Any other URL, or null, is returned unchanged.
 */
namespace SERP.MvcModules.Ads.Helper
{
    public static class HelperService
    {
        public static string ImgUrl(string imageUrl)
        {
            if (imageUrl != null)
            {
                //dev
                if (imageUrl.Contains("http://dev.media-host.example:9036/"))
                {
                    imageUrl = imageUrl.Replace("http://dev.media-host.example:9036/", "https://dev.media-host.example:9066/");
                }
                if (imageUrl.Contains("http://dev.media-host.example:9064/"))
                {
                    imageUrl = imageUrl.Replace("http://dev.media-host.example:9064/", "https://dev.media-host.example:9066/");
                }
            }
            return imageUrl;
        }
    }
}

/*
 * Drives the example host through an in-memory test server, and also checks the image URL helper
 * directly. The page tests depend on the configured data file holding a home-top position whose
 * banners render and an entry whose text Draft must not appear.
 */
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using SERP.MvcModules.Ads.Helper;
using Xunit;

namespace SERP.MvcModules.Ads.Tests
{
    /// <summary>
    /// The class fixture shares one factory, so all three tests use the same host and loaded data.
    /// </summary>
    public class AdsTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> _factory;

        public AdsTests(WebApplicationFactory<Program> factory)
        {
            _factory = factory;
        }

        [Fact]
        public void ImgUrlRewritesTestServerLinks()
        {
            // Both test-server ports must map to secure port 9066, other URLs pass through and
            // null stays null.
            Assert.Equal("https://dev.media-host.example:9066/a.png", HelperService.ImgUrl("http://dev.media-host.example:9036/a.png"));
            Assert.Equal("https://dev.media-host.example:9066/a.png", HelperService.ImgUrl("http://dev.media-host.example:9064/a.png"));
            Assert.Equal("https://cdn.example/a.png", HelperService.ImgUrl("https://cdn.example/a.png"));
            Assert.Null(HelperService.ImgUrl(null));
        }

        [Fact]
        public async Task RendersPublishedBannersOfPosition()
        {
            var html = await _factory.CreateClient().GetStringAsync("/?Type=position&Code=home-top");

            // The exact markup shows the link wrapping the image, with the image URL already
            // rewritten.
            Assert.Contains("<a href=\"/sale\"><img src=\"https://dev.media-host.example:9066/sale.png\" alt=\"Sale\" />", html);
            Assert.Contains("src=\"https://dev.media-host.example:9066/news.png\"", html);
            // Some content of this position is left out of the page.
            Assert.DoesNotContain("Draft", html);
        }

        [Fact]
        public async Task UnknownCodeRendersNothingAndBadPageFails()
        {
            var client = _factory.CreateClient();

            // An unknown code renders an empty result rather than failing.
            Assert.DoesNotContain("<img", await client.GetStringAsync("/?Type=position&Code=unknown"));
            var response = await client.GetAsync("/?Type=position&Code=home-top&Page=x");
            // A non-numeric Page must fail the request with status 500.
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        }
    }
}

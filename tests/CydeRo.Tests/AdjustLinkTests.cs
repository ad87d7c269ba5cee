using System;
using QuasaDex.Adjust.Core;
using Xunit;

namespace CydeRo.Tests
{
    public class AdjustLinkTests
    {
        [Fact]
        public void UniversalLinkUnderUlinkBecomesDeepLinkWithItsQuery()
        {
            var link = new Uri("https://app.example.test/ulink/recipe/1234?source=mail");

            Uri deepLink = NMAdjustUtils.ConvertUniversalLinkToDeepLink(link, "cydero://");

            Assert.Equal("cydero://recipe/1234?source=mail", deepLink.OriginalString);
        }

        [Fact]
        public void LinkOutsideUlinkIsNotConverted()
        {
            // Without "ulink" the result is null, not the link unchanged.
            Assert.Null(NMAdjustUtils.ConvertUniversalLinkToDeepLink(new Uri("https://app.example.test/recipe/1234"), "cydero://"));
        }
    }
}

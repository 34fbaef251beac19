using dalvilin;
using dalvilin.sign;
using Xunit;

namespace Websigner.Tests
{
    /// <summary>The applet's privileged action, which rebuilds the request and opens the signer window.</summary>
    public class SignerWindowTests
    {
        [Fact]
        public void OpensTheWindowWithTheRequestsFiltersAndGivesNoWindowWhenTheFileCannotBeRead()
        {
            var request = new WebsignerRequest("hello", "sign", null, null);
            request.setRegexFilterIssuerName("Alpha.*");
            request.setCertificateType("DSC");
            request.setCertificateClass("2");
            var action = new WebsignerPrivilegedAction(request, new WebsignerResponse(null));

            var window = (dalvilin.sign.Websigner)action.run();
            Assert.NotNull(window);
            Assert.Equal("hello", action.websignerRequest.getTbs());
            Assert.Equal("Alpha.*", action.websignerRequest.getRegexFilterIssuerName());
            Assert.Equal("DSC", action.websignerRequest.getCertificateType());
            Assert.Equal("2", action.websignerRequest.getCertificateClass());

            // The next call disposes that window; a file that cannot be read then leaves no window.
            var unreadable = new WebsignerRequest(null, "fsign", "/no/such/folder/file.txt", null);
            Assert.Null(new WebsignerPrivilegedAction(unreadable, new WebsignerResponse(null)).run());
        }
    }
}

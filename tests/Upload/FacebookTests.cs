using System;
using System.Collections.Generic;
using Facebook;
using Xunit;

namespace Tests.Upload
{
    [Collection("Upload")]
    public class FacebookTests
    {
        private readonly UploadServerFixture server;

        public FacebookTests(UploadServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void Calls_are_signed_over_raw_values_with_the_app_secret()
        {
            server.Run(SignatureJob);
        }

        static void SignatureJob(string folder)
        {
            // A value that needs URL encoding is signed as it is: the server's check passes.
            string token = Login.StripSingleResult(Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.createToken" }, { "note", "a b&c=é+" } }));
            Assert.NotEmpty(token);

            // Signed with another secret: refused, and the error answer throws.
            string secret = Web.Secret;
            Web.Secret = "not the secret";
            try
            {
                Assert.Throws<Exception>(() => Web.SendCallToFacebook(new SortedDictionary<string, string> { { "method", "facebook.auth.createToken" } }));
            }
            finally
            {
                Web.Secret = secret;
            }
        }
    }
}

/*
 * Drives the built program through ProgramRun, typing a whole key sequence per run and checking
 * the captured screen, the posts an Endpoint recorded and the save file. Menu keys 1 to 4 pick an
 * action, each run ends with 5, and a single key such as x after an action returns to the menu.
 * Saved webhooks are name|url lines, written by the tests or checked after a send.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace dradaTec.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own empty config
        /// folder and save file.
        /// </summary>
        private readonly ProgramRun run = new ProgramRun();

        [Fact]
        public void AKeyThatIsNoOptionIsRejectedAndFiveEnds()
        {
            var (exitCode, output) = run.Type("xy5");

            Assert.Equal(0, exitCode);
            Assert.Contains("Wrong option, please, try again.", output);
            // Split yields one more part than there are matches, so Length - 1 counts them: x is
            // rejected, y returns to the menu, and the menu is drawn twice before 5.
            Assert.Equal(2, output.Split("[5]. Exit").Length - 1);
        }

        [Fact]
        public void SendMessagePostsTheContentAndSavesTheWebhook()
        {
            using var endpoint = new Endpoint();
            string url = endpoint.Url + "api/webhooks/1/token";

            // After the link and the message, y answers the save question and main is the name
            // saved with the link, as the expected save-file line shows.
            var (_, output) = run.Type($"1{url}\nsay \"hello\" \\o/\nymain\n5");

            Assert.Contains("Message sent succesfuly", output);
            // Quotes and the backslash must come through the JSON body unchanged.
            Assert.Equal("say \"hello\" \\o/", JsonDocument.Parse(Assert.Single(endpoint.Posts).Body).RootElement.GetProperty("content").GetString());
            Assert.Equal(new[] { $"main|{url}" }, File.ReadAllLines(run.SaveFile));
        }

        [Fact]
        public void SendMessageToAClosedPortOrAMissingWebhookAsksToCheckTheLinkAndSavesNothing()
        {
            string closed = Endpoint.ClosedUrl();
            using var missing = new Endpoint();

            // The closed port fails to connect, and the missing path gets 404 from Endpoint
            // because it lies outside /api/webhooks/; both must give the same message.
            var (_, output) = run.Type($"1{closed}api/webhooks/1/token\nhello\nx1{missing.Url}nothing\nhello\nx5");

            Assert.Equal(2, output.Split("Please, make sure the link is correct or the webhook is set up on discord.").Length - 1);
            Assert.DoesNotContain("Message sent succesfuly", output);
            Assert.False(File.Exists(run.SaveFile));
        }

        [Fact]
        public void SendEmbedPostsEveryFieldAndReportsTheStatus()
        {
            using var endpoint = new Endpoint();
            // Answers in prompt order: title, description, two name and value pairs, image link,
            // then colour.
            string fields = "The \"Title\"\nDescription\nFirst\nC:\\One\nSecond\nTwo\nhttp://127.0.0.1/image.png\n#fc0303\n";

            var (_, output) = run.Type($"2{endpoint.Url}api/webhooks/1/token\n{fields}x2{endpoint.Url}nothing\n{fields}x5");

            Assert.Contains("Embed enviado correctamente.\r\n\r\nPress any key to return to the menu...", output);
            // The second post goes to the path nothing, which Endpoint still records but answers
            // 404, whose HttpStatusCode name is NotFound; hence First() picks the good post.
            Assert.Contains("Error al enviar el embed: NotFound", output);
            var embed = JsonDocument.Parse(endpoint.Posts.First().Body).RootElement.GetProperty("embeds")[0];
            Assert.Equal("The \"Title\"", embed.GetProperty("title").GetString());
            Assert.Equal("Description", embed.GetProperty("description").GetString());
            // 0xFC0303 is 252 * 65536 + 3 * 256 + 3 = 16515843.
            Assert.Equal(16515843, embed.GetProperty("color").GetInt32());
            Assert.Equal("http://127.0.0.1/image.png", embed.GetProperty("image").GetProperty("url").GetString());
            Assert.Equal(new[] { "First: C:\\One", "Second: Two" },
                embed.GetProperty("fields").EnumerateArray().Select(f => $"{f.GetProperty("name")}: {f.GetProperty("value")}"));
        }

        [Fact]
        public void SendEmbedWithABadColourOrADeadLinkReportsItAndGoesOn()
        {
            string closed = Endpoint.ClosedUrl();
            using var live = new Endpoint();

            // After T and D, five empty lines leave both fields and the image blank; the colour zz
            // is rejected, and the second embed goes to a closed port.
            var (exitCode, output) = run.Type($"2{live.Url}api/webhooks/1/token\nT\nD\n\n\n\n\n\nzz\nx2{closed}api/webhooks/1/token\nT\nD\n\n\n\n\n\n#fc0303\nx5");

            Assert.Equal(0, exitCode);
            Assert.Contains("Error al enviar el embed: color no válido.", output);
            Assert.Equal(2, output.Split("Error al enviar el embed: ").Length - 1);
            // No post for the bad colour shows it is caught before anything is sent.
            Assert.Empty(live.Posts);
        }

        [Fact]
        public void ViewSavedWebhooksListsEachNameOnceInFirstSeenOrder()
        {
            var (_, none) = run.Type("3x5");
            Assert.Contains("There are no saved webhooks.", none);

            // Holds a repeated name, a line with three parts and an empty line, to check how the
            // list is built.
            File.WriteAllLines(run.SaveFile, new[] { "alpha|http://a/1", "beta|http://b", "bad|line|here", "", "alpha|http://a/2" });
            var (_, output) = run.Type("3x5");

            // The number is padded to 5 and the name to 20 columns; alpha keeps its first place
            // but shows its later link.
            string first = $"{1,-5} {"alpha",-20} http://a/2", second = $"{2,-5} {"beta",-20} http://b";
            Assert.True(output.IndexOf(first) >= 0 && output.IndexOf(first) < output.IndexOf(second), output);
            Assert.DoesNotContain("bad", output);
            Assert.DoesNotContain("http://a/1", output);
        }

        [Fact]
        public void SendWithASavedWebhookPostsToTheChosenLink()
        {
            using var endpoint = new Endpoint();
            File.WriteAllLines(run.SaveFile, new[] { $"one|{endpoint.Url}api/webhooks/1/a", $"two|{endpoint.Url}api/webhooks/2/b" });

            var (_, output) = run.Type("42\nhi \"two\"\nx5");

            Assert.Contains("Message sent succesfuly.", output);
            var post = Assert.Single(endpoint.Posts);
            Assert.Equal("/api/webhooks/2/b", post.Path);
            Assert.Equal("hi \"two\"", JsonDocument.Parse(post.Body).RootElement.GetProperty("content").GetString());
        }

        [Fact]
        public void SendWithASavedWebhookRejectsAWrongNumberOrNoneSaved()
        {
            var (_, none) = run.Type("4x5");
            Assert.Contains("There are no saved webhooks.", none);

            using var endpoint = new Endpoint();
            File.WriteAllLines(run.SaveFile, new[] { $"one|{endpoint.Url}api/webhooks/1/a" });
            // With one saved webhook, 2 is out of range and two is not a number; both must be
            // rejected.
            var (_, output) = run.Type("42\nx4two\nx5");

            Assert.Equal(2, output.Split("Wrong option, please, try again.").Length - 1);
            Assert.Empty(endpoint.Posts);
        }

        [Fact]
        public void SendWithASavedWebhookThatFailsAsksToCheckTheLinkAndGoesOn()
        {
            string closed = Endpoint.ClosedUrl();
            using var missing = new Endpoint();
            File.WriteAllLines(run.SaveFile, new[] { $"gone|{missing.Url}nothing", $"dead|{closed}api/webhooks/1/a" });

            // 1 picks the webhook that answers 404 and 2 the closed port.
            var (exitCode, output) = run.Type("41\nhi\nx42\nhi\nx5");

            Assert.Equal(0, exitCode);
            Assert.Equal(2, output.Split("Please, make sure the link is correct or the webhook is set up on discord.").Length - 1);
            Assert.DoesNotContain("Message sent succesfuly.", output);
        }
    }
}

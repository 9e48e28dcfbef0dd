/*
 * Fills in the feedback popup through Play's text commands and checks the mail that sending it
 * produces. xUnit injects the Servers object, whose MailDir is where sent mails land as files. The
 * test counts the files there before sending, waits for a new one, then decodes the last file by
 * name and looks in its body for the rating, the licence, the message and a log line.
 */
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

[Collection("player")]
public class FeedbackTests
{
    private readonly Servers _servers;

    public FeedbackTests(Servers servers)
    {
        _servers = servers;
    }

    [Fact]
    public void FeedbackMailHoldsRatingLicenceMessageAndLog()
    {
        using var play = Play.WithForecast();
        play.Do("click MainMenuButton");
        play.Do("click FeedbackButton");
        play.Do("click Star4");
        play.Do("type FeedbackMessage x");
        var send = UnityEngine.GameObject.Find("SendButton").GetComponent<Button>();
        // A one-letter message leaves Send disabled; the longer message enables it.
        Assert.False(send.interactable);
        play.Do("type FeedbackMessage Nice clouds");
        Assert.True(send.interactable);
        // The folder may not exist before the first mail of the run, which counts as zero files.
        int before = Directory.Exists(_servers.MailDir) ? Directory.GetFiles(_servers.MailDir).Length : 0;
        play.Do("click SendButton");
        Assert.True(play.RunUntil(() => Directory.GetFiles(_servers.MailDir).Length > before));
        Assert.Equal("Message sent, thank you!", play.Shown("MessageSentText"));
        string mail = File.ReadAllText(Directory.GetFiles(_servers.MailDir).OrderBy(f => f).Last());
        string body = Decode(mail);
        Assert.Contains("Rating: 4", body);
        Assert.Contains("License: Free", body);
        Assert.Contains("Nice clouds", body);
        Assert.Contains("PopUpFeedback_UIPopUp finded and activated", body);
    }

    /// <summary>The body of a stored mail, undoing the quoted-printable transfer encoding.</summary>
    private static string Decode(string mail)
    {
        // The body starts after the first blank line (CRLF twice). Removing "=" followed by CRLF
        // joins the soft-wrapped lines.
        string body = mail.Substring(mail.IndexOf("\r\n\r\n") + 4).Replace("=\r\n", "");
        // Each "=XX" hex pair becomes one char, one per byte, so the asserts only look for ASCII
        // text.
        return System.Text.RegularExpressions.Regex.Replace(body, "=([0-9A-F]{2})", m => ((char)System.Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
    }
}

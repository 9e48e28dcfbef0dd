using UnityEngine;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Debug = UnityEngine.Debug;

public static class MailSender
{
	public static void SendFeedBackMail(string feedBackTitle, string feedBackBody)
	{
		SendMail(feedBackTitle, feedBackBody, "feedback.sender@inbox.ru");
	}

	/// <summary>
	/// The same address is used as sender, recipient and SMTP login, so feedback arrives in the
	/// sending mailbox. The login's password comes from the application settings.
	/// </summary>
	private static void SendMail(string mailTitle, string mailBody, string mail)
	{
		using var message = new MailMessage { From = new MailAddress(mail) };
		message.To.Add(mail);
		message.Subject = mailTitle;
		message.Body = mailBody;

		using var smtpClient = new SmtpClient("smtp.inbox.ru")
		{
			Port = 587,
			Credentials = new NetworkCredential(mail, ApplicationSettings.Settings.FeedbackMailPassword),
			EnableSsl = true
		};
		// Sends synchronously and blocks the caller until the server answers; failures throw to
		// the caller, and the success line is logged only after Send returns.
		smtpClient.Send(message);
		LogCollector.LogMessage("Feeback success sended");
	}
}

/*
 * Keeps all chats in memory in four static lists (pending, current, ended, abandoned) guarded by
 * _chatLock, and moves each chat between them as it is started, joined, requeued, ended or
 * abandoned. Reads return copies, so callers can iterate outside the lock. Other helpers send
 * message, log, rating and summary emails through an SmtpClient built from Settings. Today's ended
 * and abandoned chats are saved as SOAP text inside XML and reloaded through
 * ChatSerializationBinder. Operator-to-operator lines live in a separate list with its own lock.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;
using System.Web;
using System.Xml;

#endregion

namespace VelneTia.DataLayer
{
	public sealed class Utils
	{
        private static List<Chat> _pendingChats = new List<Chat>(100);
		private static List<Chat> _currentChats = new List<Chat>(100);
		private static List<Chat> _endedChats = new List<Chat>(100);
		private static List<Chat> _abandonedChats = new List<Chat>(100);

		/// <summary>
		/// Guards all four chat lists; every method that touches them locks it, except the
		/// useLock=false getters, which expect the caller to hold it already.
		/// </summary>
		private static object _chatLock = new object();

		/// <summary>
		/// Operator-to-operator lines, locked on the list itself rather than _chatLock; nothing
		/// here removes lines.
		/// </summary>
		private static List<ChatLine> _operatorChatLines = new List<ChatLine>(100);

		private static HttpApplication CurrentApplication
		{
			get
			{
				return HttpContext.Current.ApplicationInstance;
			}
		}

		private static Settings CurrentSettings
		{
			get
			{
				return Settings.Get();
			}
		}

		/// <summary>
		/// A path without a forward slash is returned as given. Otherwise it is mapped through the
		/// current application, and if that fails (for example outside a request, where
		/// HttpContext.Current is null) the error is traced and the input is returned.
		/// </summary>
		public static string MapPath(string path)
		{
			if (path.IndexOf("/") == -1)
			{
				return path;
			}
			try
			{
				path = CurrentApplication.Server.MapPath(path);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
			return path;
		}

		public static List<Chat> GetPendingChats()
		{
			return GetPendingChats(true);
		}
		/// <summary>
		/// With useLock false, a fresh object is locked, which excludes nothing; this form is for
		/// callers such as GetAllChats that already hold _chatLock. Either way the caller gets a
		/// new list.
		/// </summary>
		public static List<Chat> GetPendingChats(bool useLock)
		{
			lock (useLock ? _chatLock : new object()) 
			{
				return new List<Chat>(_pendingChats);
			}
		}

		public static List<Chat> GetCurrentChats()
		{
			return GetCurrentChats(true);
		}
		public static List<Chat> GetCurrentChats(bool useLock)
		{
			lock (useLock ? _chatLock : new object())
			{
				return new List<Chat>(_currentChats);
			}
		}

		public static List<Chat> GetEndedChats()
		{
			return GetEndedChats(true);
		}
		public static List<Chat> GetEndedChats(bool useLock)
		{
			lock (useLock ? _chatLock : new object())
			{
				return new List<Chat>(_endedChats);
			}
		}

		public static List<Chat> GetAbandonedChats()
		{
			return GetAbandonedChats(true);
		}
		public static List<Chat> GetAbandonedChats(bool useLock)
		{
			lock (useLock ? _chatLock : new object())
			{
				return new List<Chat>(_abandonedChats);
			}
		}

		public static List<Chat> GetAllChats()
		{
			return GetAllChats(null);
		}
		/// <summary>
		/// Copies all four lists under one hold of _chatLock, so a chat moving between lists is
		/// neither missed nor counted twice. The predicate is then applied to the copy outside the
		/// lock; a null predicate returns everything.
		/// </summary>
		public static List<Chat> GetAllChats(Predicate<Chat> findPredicate)
		{
			List<Chat> allChats = new List<Chat>(400);
			lock (_chatLock)
			{
				allChats.AddRange(GetPendingChats(false));
				allChats.AddRange(GetCurrentChats(false));
				allChats.AddRange(GetEndedChats(false));
				allChats.AddRange(GetAbandonedChats(false));
			}

			if (null == findPredicate)
			{
				return allChats;
			}
			return allChats.FindAll(findPredicate);
		}

		/// <summary>
		/// Drops ended and abandoned chats once their end or abandon time plus ClearChatsAfter days
		/// has passed. With ClearChatsAfter 7, a chat ended at 09:00 on day 1 is removed by the
		/// first call at or after 09:00 on day 8. Pending and current chats are kept.
		/// </summary>
		public static void RemoveOldChats()
		{
			lock (_chatLock) 
			{
				_endedChats.RemoveAll(delegate(Chat c) 
				{
					return c.EndedDate.AddDays(CurrentSettings.ClearChatsAfter) <= DateTime.Now;
				});
				_abandonedChats.RemoveAll(delegate(Chat c)
				{
					return c.AbandonedDateTime.AddDays(CurrentSettings.ClearChatsAfter) <= DateTime.Now;
				});
			}
		}

		public static List<RefererData> GetRefererData()
		{
			return GetRefererData(GetAllChats());
		}
		/// <summary>
		/// Counts chats per referer using a case-insensitive match, keeps the spelling of the first
		/// chat seen, then sorts by count descending. For referers A.com, a.com and b.com, the
		/// result is A.com 2, then b.com 1.
		/// </summary>
		public static List<RefererData> GetRefererData(List<Chat> chats)
		{
			List<RefererData> refererList = new List<RefererData>(chats.Count);
			foreach (Chat chat in chats)
			{
				string url = chat.Referer;
				RefererData refererData = refererList.Find(delegate(RefererData d)
				{
					return d.Url.Equals(url, StringComparison.OrdinalIgnoreCase);
				});
				if (null == refererData)
				{
					refererData = new RefererData(url, 1);
					refererList.Add(refererData);
				}
				else
				{
					refererData.Count++;
				}
			}
			refererList.Sort();
			return refererList;
		}

		/// <summary>
		/// Adds the chat unless a pending chat with the same OperatorId and ChatId
		/// (case-insensitive) exists; the other lists are not checked.
		/// </summary>
		private static void AddChat(Chat chat)
		{
			lock (_chatLock)
			{
				if (_pendingChats.Find(delegate(Chat c)
				{
					return (c.OperatorId.Equals(chat.OperatorId, StringComparison.OrdinalIgnoreCase) && c.ChatId.Equals(chat.ChatId, StringComparison.OrdinalIgnoreCase));
				}) == null)
				{
					_pendingChats.Add(chat);
				}
			}
		}

		/// <summary>
		/// Searches the pending, current, ended and abandoned lists in that order. It returns the
		/// first chat whose ChatId matches case-insensitively and, when operatorId is not null,
		/// whose OperatorId also matches. chatType names the list being searched, so on a miss it
		/// is left as Abandoned while null is returned; check the chat before trusting chatType.
		/// </summary>
		public static Chat GetChat(string chatId, string operatorId, out ChatType chatType)
		{
			Chat chat = null;
			lock (_chatLock)
			{
				chatType = ChatType.Pending;
				chat = _pendingChats.Find(delegate(Chat chat2)
				{
					return (chat2.ChatId.Equals(chatId, StringComparison.OrdinalIgnoreCase) && (operatorId == null || chat2.OperatorId.Equals(operatorId, StringComparison.OrdinalIgnoreCase)));
				});
				if (chat != null)
				{
					return chat;
				}

				chatType = ChatType.Current;
				chat = _currentChats.Find(delegate(Chat chat2)
				{
					return (chat2.ChatId.Equals(chatId, StringComparison.OrdinalIgnoreCase) && (operatorId == null || chat2.OperatorId.Equals(operatorId, StringComparison.OrdinalIgnoreCase)));
				});
				if (chat != null)
				{
					return chat;
				}

				chatType = ChatType.Ended;
				chat = _endedChats.Find(delegate(Chat chat2)
				{
					return (chat2.ChatId.Equals(chatId, StringComparison.OrdinalIgnoreCase) && (operatorId == null || chat2.OperatorId.Equals(operatorId, StringComparison.OrdinalIgnoreCase)));
				});
				if (chat != null)
				{
					return chat;
				}

				chatType = ChatType.Abandoned;
				chat = _abandonedChats.Find(delegate(Chat chat2)
				{
					return (chat2.ChatId.Equals(chatId, StringComparison.OrdinalIgnoreCase) && (operatorId == null || chat2.OperatorId.Equals(operatorId, StringComparison.OrdinalIgnoreCase)));
				});
			}
			return chat;
		}

		/// <summary>
		/// Marks the chat ended through Chat.EndChat before taking the lock, then moves it from
		/// current to ended so later lookups report ChatType.Ended.
		/// </summary>
		public static void EndChat(Chat chat)
		{
			chat.EndChat();
			lock (_chatLock)
			{
				_currentChats.Remove(chat);
				_endedChats.Add(chat);
			}
		}

		/// <summary>
		/// The chat records the new question first, then moves from current back to pending to wait
		/// for another operator.
		/// </summary>
		public static void RequeueChat(Chat chat, string newQuestion)
		{
			chat.RequeueChat(newQuestion);
			lock (_chatLock)
			{
				_currentChats.Remove(chat);
				_pendingChats.Add(chat);
			}
		}

		/// <summary>
		/// Returns early for an unknown or non-pending chat id. A pending chat is stamped with the
		/// abandon time, flagged as abandoned by the user, and moved to the abandoned list, where
		/// RemoveOldChats later ages it out.
		/// </summary>
		public static void AbandonPendingChat(string chatId)
		{
			ChatType chatType;
			Chat chat = GetChat(chatId, null, out chatType);
			if (chat == null || chatType != ChatType.Pending)
			{
				return;
			}

			lock (_chatLock)
			{
				// An operator may have joined since the check above.
				if (!_pendingChats.Remove(chat))
				{
					return;
				}
				chat.AbandonedDateTime = DateTime.Now;
				chat.ChatAbandonedByUser = true;
				_abandonedChats.Add(chat);
			}
		}

		/// <summary>
		/// Records the operator on the chat, then moves it from pending to current.
		/// </summary>
		public static void JoinChat(Chat chat, string operatorName)
		{
			chat.OperatorJoinChat(operatorName);
			lock (_chatLock)
			{
				_pendingChats.Remove(chat);
				_currentChats.Add(chat);
			}
		}

		/// <summary>
		/// RequestorLastPoll is set before AddChat, so other threads never see the pending chat
		/// without a poll time.
		/// </summary>
		public static Chat InitiateChat(string requestorName, string requestorEmail, string subject, string sessionId, string referer, string ipAddress)
		{
			Chat chat = new Chat(requestorName, requestorEmail, subject, sessionId, referer, ipAddress);
			chat.RequestorLastPoll = DateTime.Now;
			AddChat(chat);
			return chat;
		}

		/// <summary>
		/// An empty SmtpServer setting gives a default-configured client. Otherwise host and port
		/// come from Settings, and credentials are set only when both user and password are
		/// non-empty.
		/// </summary>
		private static SmtpClient GetSmtpClient(Settings settings)
		{
			if (String.IsNullOrEmpty(settings.SmtpServer))
			{
				return new SmtpClient();
			}

			SmtpClient client = new SmtpClient(settings.SmtpServer, settings.SmtpPort);
			if (!(String.IsNullOrEmpty(settings.SmtpPassword)) && !(String.IsNullOrEmpty(settings.SmtpUser)))
			{
				client.UseDefaultCredentials = false;
				client.Credentials = new NetworkCredential(settings.SmtpUser, settings.SmtpPassword);
			}
			return client;
		}

		private static MailMessage CreateMailMessage(Settings settings)
		{
			return new MailMessage(settings.NotifyEmailFrom, settings.NotifyEmail) { IsBodyHtml = true, SubjectEncoding = Encoding.UTF8, BodyEncoding = Encoding.UTF8 };
		}

		/// <summary>
		/// Any failure, such as a missing setting or an SMTP error, is traced and swallowed, so
		/// callers get no signal.
		/// </summary>
		public static void SendChatMessageMail(string name, string email, string subject, string body)
		{
			try
			{
				Settings settings = Settings.Get();

				SmtpClient client = GetSmtpClient(settings);
				MailMessage mail = CreateMailMessage(settings);

				mail.Subject = String.Format("VelneTia Message - {0}", subject);

				// User text is HTML-encoded before it goes into the HTML body, so markup in a name
				// or message shows as text.
				name = HttpUtility.HtmlEncode(name);
				email = HttpUtility.HtmlEncode(email);
				body = HttpUtility.HtmlEncode(body);
				// CRLF is replaced first so it becomes one break, not two: 'a\r\nb\rc' becomes
				// 'a<br />b<br />c'.
				body = body.Replace("\r\n", "<br />").Replace("\r", "<br />").Replace("\n", "<br />");

				mail.Body = String.Format("\r\nA message was left for you from a VelneTia user:<br /><br />\r\nUser: {0}<br />\r\nEmail Address: {1}<br /><br />\r\nMessage:<br /><br />\r\n{2}", name, email, body);

				client.Send(mail);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Attaches the log as UTF-8 plain text. ChatLogSent is set only after Send returns, so a
		/// failed send leaves it unchanged and is only traced.
		/// </summary>
		public static void EmailChatLog(Chat chat)
		{
			try
			{
				Settings settings = Settings.Get();

				using (SmtpClient client = GetSmtpClient(settings))
				using (MailMessage mail = CreateMailMessage(settings))
				{
					mail.Subject = String.Format("VelneTia Log - {0:G}", chat.RequestedDate);

					mail.Body = String.Format("\r\nThe log for your chat ({1}) with {0} is attached.<br /><br />", !String.IsNullOrEmpty(chat.RequestorName) ? HttpUtility.HtmlEncode(chat.RequestorName) : "User", !String.IsNullOrEmpty(chat.ChatSubject) ? HttpUtility.HtmlEncode(chat.ChatSubject) : "No subject");
					Attachment att = Attachment.CreateAttachmentFromString(chat.GetChatLog(), new System.Net.Mime.ContentType("text/plain; charset=utf-8"));
					mail.Attachments.Add(att);

					client.Send(mail);
				}

				chat.ChatLogSent = true;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Reports the rating as a score out of 5; an empty subject or requester name becomes 'No
		/// Subject' or 'User'. Failures are traced and swallowed.
		/// </summary>
		public static void EmailChatRating(Chat chat)
		{
			try
			{
				Settings settings = Settings.Get();

				SmtpClient client = GetSmtpClient(settings);
				MailMessage mail = CreateMailMessage(settings);

				mail.Subject = "VelneTia Chat Rating Submitted";

				mail.Body = String.Format("\r\nThe chat ({2}) on {0:G} with {3} has been rated by the user.<br /><br />\r\nRating: {1}/5\r\n", chat.RequestedDate, chat.ChatRating, !String.IsNullOrEmpty(chat.ChatSubject) ? HttpUtility.HtmlEncode(chat.ChatSubject) : "No Subject", !String.IsNullOrEmpty(chat.RequestorName) ? HttpUtility.HtmlEncode(chat.RequestorName) : "User");

				client.Send(mail);
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Fills the HTML template by replacing placeholder tokens with statistics for chats
		/// requested at or after summaryDate. It adds one row per operator who was online in that
		/// period, then totals and up to ten top referers. Only Send is guarded: a send failure
		/// returns false, while exceptions thrown while building the mail reach the caller.
		/// </summary>
		public static bool SendSummaryEmail(DateTime summaryDate, List<OperatorInfo> operators, string summaryEmail)
		{
			System.Diagnostics.Trace.WriteLine(String.Format("Sending summary email at {0}", DateTime.Now));

			Settings settings = Settings.Get();

			SmtpClient client = GetSmtpClient(settings);
			MailMessage mail = CreateMailMessage(settings);

			List<Chat> chats = GetAllChats(delegate(Chat c)
			{
				return c.RequestedDate >= summaryDate;
			});

			String html = summaryEmail;
			html = html.Replace("{STARTDATE}", summaryDate.ToString("f"));
			html = html.Replace("{ENDDATE}", DateTime.Now.ToString("f"));
			html = html.Replace("{NUMCHATS}", chats.Count.ToString());
			html = html.Replace("{NUMABANDONEDCHATS}", chats.FindAll(delegate(Chat c) { return c.ChatAbandonedByUser; }).Count.ToString());

			if (settings.AllowUserRating)
			{
				html = html.Replace("{RATINGHEADER}", "<td>Rated chats</td><td>Avg rating</td>");
			}
			else
			{
				html = html.Replace("{RATINGHEADER}", String.Empty);
			}

			int totalChats = 0;
			int totalRatedChats = 0;
			int totalRatingPoints = 0;

			TimeSpan totalTimeOnline = new TimeSpan();
			TimeSpan totalTimeInChat = new TimeSpan();


			StringBuilder sb = new StringBuilder(1000);
			foreach (OperatorInfo info in operators)
			{
				// Calculate total time online per operator
				TimeSpan userOnline = new TimeSpan();
				// Intervals starting before summaryDate are skipped whole; an open interval counts
				// up to now. An interval from 09:00 to 11:30 adds 2h 30m.
				foreach (OperatorPresentTime pt in info.PresentTimes)
				{
					if (pt.StartTime < summaryDate)
					{
						continue;
					}
					if (pt.EndTime > DateTime.MinValue)
					{
						userOnline += pt.EndTime.Subtract(pt.StartTime);
					}
					else
					{
						userOnline += DateTime.Now.Subtract(pt.StartTime);
					}
				}

				// Besides hiding idle operators, this skip keeps the per-operator percentage below
				// from dividing by zero seconds.
				if (userOnline == TimeSpan.Zero)
				{
					// Operator wasn't logged in during the time period
					continue;
				}

				totalTimeOnline += userOnline;

				sb.Append("<tr>");
				sb.AppendFormat("<td>{0}</td>", info.UserName);

				List<Chat> chatsForOperator = chats.FindAll(delegate(Chat chat)
				{
					return chat.FindOperator(info.UserName);
				});
				sb.AppendFormat("<td>{0}</td>", chatsForOperator.Count);
				totalChats += chatsForOperator.Count;

				// A ChatRating of 0 or more marks a rated chat. For example, ratings 4 and 5
				// average 4.5, shown as '4.5 / 5'; with no rated chats, 0.0 is shown.
				if (settings.AllowUserRating)
				{
					// Show ratings
					List<Chat> ratedChats = chatsForOperator.FindAll(delegate(Chat c) { return c.ChatRating >= 0; });
					sb.AppendFormat("<td>{0}</td>", ratedChats.Count);
					totalRatedChats += ratedChats.Count;

					int totalPointsForOperator = 0;
					foreach (Chat c in ratedChats)
					{
						totalPointsForOperator += c.ChatRating;
					}
					totalRatingPoints += totalPointsForOperator;

					double averageRatingForOperator = 0;
					if (ratedChats.Count > 0)
					{
						averageRatingForOperator = (double)totalPointsForOperator / ratedChats.Count;
					}
					sb.AppendFormat("<td>{0:F1} / 5</td>", averageRatingForOperator);
				}

				sb.AppendFormat("<td>{0}</td>", FormatTimeSpan(userOnline));

				// Calculate total time in chat
				TimeSpan userInChat = new TimeSpan();
				// Sums each join of this operator in each chat, up to the leave time or now if
				// still joined; names compare case-sensitively.
				foreach (Chat chat in chatsForOperator)
				{
					foreach (ChatOperator cOp in chat.ChatOperators)
					{
						if (!cOp.Name.Equals(info.UserName, StringComparison.CurrentCulture))
						{
							continue;
						}
						if (cOp.LeftDate > DateTime.MinValue)
						{
							userInChat += cOp.LeftDate.Subtract(cOp.JoinedDate);
						}
						else
						{
							userInChat += DateTime.Now.Subtract(cOp.JoinedDate);
						}
					}
				}
				totalTimeInChat += userInChat;

				sb.AppendFormat("<td>{0}</td>", FormatTimeSpan(userInChat));
				// For example, 30 minutes in chat over 2 hours online gives 0.25, which the P
				// format shows as a percentage.
				sb.AppendFormat("<td>{0:P}</td>", (userInChat.TotalSeconds / userOnline.TotalSeconds));

				sb.Append("</tr>");
			}

			html = html.Replace("{OPERATORDATA}", sb.ToString());

			html = html.Replace("{TOTALCHATS}", totalChats.ToString());
			// The overall average divides all rating points by all rated chats, not the mean of
			// operator averages. Two chats at 4 and one at 1 give 3.0.
			if (CurrentSettings.AllowUserRating)
			{
				double avgTotalRating = 0;
				if (totalRatedChats > 0)
				{
					avgTotalRating = (double)totalRatingPoints / totalRatedChats;
				}

				html = html.Replace("{RATINGFOOTER}", String.Format("<td>{0}</td><td>{1:F1} / 5</td>", totalRatedChats, avgTotalRating));
			}
			else
			{
				html = html.Replace("{RATINGFOOTER}", String.Empty);
			}

			html = html.Replace("{TOTALLOGGEDIN}", FormatTimeSpan(totalTimeOnline));
			html = html.Replace("{TOTALTIMEINCHAT}", FormatTimeSpan(totalTimeInChat));
			html = html.Replace("{TOTALPERCENTINCHAT}", (totalTimeOnline > TimeSpan.Zero ? totalTimeInChat.TotalSeconds / totalTimeOnline.TotalSeconds : 0).ToString("P"));
			sb.Append("</tr></tfoot></table><br />");

			// The list is already sorted by count descending, so the first numReferers entries, at
			// most ten, are the top referers.
			List<RefererData> refererList = GetRefererData(chats);
			int numReferers = refererList.Count < 10 ? refererList.Count : 10;
			if (numReferers > 0)
			{
				sb = new StringBuilder(500);
				sb.AppendFormat("Top {0} referring URLs:<br />", numReferers);
				sb.Append("<table border='1' cellpadding='2' cellspacing='0'><thead><tr class='tableHeader'>");
				sb.Append("<td>Url</td>");
				sb.Append("<td>Count</td>");
				sb.Append("</tr></thead>");
				for (int i = 0; i < numReferers; i++)
				{
					sb.Append("<tr>");
					sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(refererList[i].Url));
					sb.AppendFormat("<td>{0}</td>", refererList[i].Count);
					sb.Append("</tr>");
				}
				sb.Append("</table>");

				html = html.Replace("{REFERERDATA}", sb.ToString());
			}
			else
			{
				html = html.Replace("{REFERERDATA}", String.Empty);
			}

			mail.Subject = "VelneTia Statistics for " + summaryDate.ToString("f");
			mail.Body = html;
			try
			{
				client.Send(mail);
				return true;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
				return false;
			}
		}

		/// <summary>
		/// Days appear only for spans of at least one whole day. 1 day 2h 3m 4s gives '1d 2h 3m
		/// 4s', and 3h 5m gives '3h 5m 0s'.
		/// </summary>
		private static string FormatTimeSpan(TimeSpan ts)
		{
			if ((int)ts.TotalDays > 0)
			{
				return String.Format("{3}d {0}h {1}m {2}s", ts.Hours, ts.Minutes, ts.Seconds, ts.Days);
			}
			return String.Format("{0}h {1}m {2}s", ts.Hours, ts.Minutes, ts.Seconds);

		}

		/// <summary>
		/// EndedChats and AbandonedChats hold the SOAP text of chats requested on the server's
		/// current local date, and OperatorData holds userData. Both are written raw, so they must
		/// already be well-formed XML fragments.
		/// </summary>
		public static string WriteChatsToXml(string userData)
		{
			StringBuilder sb = new StringBuilder(4000);
			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.CloseOutput = true;
			xmlSettings.Indent = true;
			using (XmlWriter xmlWriter = XmlWriter.Create(sb, xmlSettings))
			{
				xmlWriter.WriteStartDocument(true);
				xmlWriter.WriteStartElement("VelneTia");


				lock (_chatLock)
				{
					xmlWriter.WriteStartElement("EndedChats");
					List<Chat> endedChats = _endedChats.FindAll(delegate(Chat c) { return c.RequestedDate.Date == DateTime.Now.Date; });
					xmlWriter.WriteRaw(SoapSerialize<Chat[]>(endedChats.ToArray()));
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement("AbandonedChats");
					List<Chat> abandonedChats = _abandonedChats.FindAll(delegate(Chat c) { return c.RequestedDate.Date == DateTime.Now.Date; });
					xmlWriter.WriteRaw(SoapSerialize<Chat[]>(abandonedChats.ToArray()));
					xmlWriter.WriteEndElement();
				}

				xmlWriter.WriteStartElement("OperatorData");
				xmlWriter.WriteRaw(userData);
				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
				xmlWriter.Close();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Appends chats read from SOAP text to the abandoned list. On failure, including null
		/// input (AddRange of null throws), the error is traced and the list is left unchanged.
		/// Loading the same text twice adds duplicates.
		/// </summary>
		public static void ReadAbandonedChats(string xml)
		{
			try
			{
				Chat[] chats = SoapDeserialize<Chat[]>(xml);
				lock (_chatLock)
				{
					_abandonedChats.AddRange(chats);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		public static void ReadEndedChats(string xml)
		{
			try
			{
				Chat[] chats = SoapDeserialize<Chat[]>(xml);
				lock (_chatLock)
				{
					_endedChats.AddRange(chats);
				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Returns null for null input. The stream is rewound before reading; otherwise the reader
		/// would start at the end and return nothing.
		/// </summary>
		public static string SoapSerialize<T>(T @object) where T : class
		{
			if (@object == null)
			{
				return null;
			}
            
			SoapFormatter formatter = new SoapFormatter();

			using (MemoryStream stream = new MemoryStream(20480))
			{
				formatter.Serialize(stream, @object);
				stream.Position = 0;
                
				using (StreamReader reader = new StreamReader(stream))
				{
					return reader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// Reverses SoapSerialize: the text is written to memory as UTF-8, flushed and rewound,
		/// then read by a formatter whose binder rejects types outside the permitted set. Null
		/// input returns null, and a graph of another type yields null through the as cast.
		/// </summary>
		public static T SoapDeserialize<T>(string serializedObject) where T : class
		{
			if (serializedObject == null)
			{
				return null;
			}
			SoapFormatter formatter = new SoapFormatter();
			formatter.Binder = new ChatSerializationBinder();
			using (MemoryStream stream = new MemoryStream(serializedObject.Length))
			{
				using (StreamWriter writer = new StreamWriter(stream))
				{
				    writer.Write(serializedObject);
					writer.Flush();
					stream.Position = 0;
					return formatter.Deserialize(stream) as T;
				}
			}
		}
		
		/// <summary>
		/// Appends a new ChatLine from userName to the shared operator list under the list's own
		/// lock and returns it.
		/// </summary>
		public static ChatLine OperatorChat(string text, string userName)
		{
			lock (_operatorChatLines)
			{
				ChatLine chatLine = new ChatLine(userName, text, true);
				_operatorChatLines.Add(chatLine);
				return chatLine;
			}
		}

		/// <summary>
		/// Returns a copy of the lines not written by userName (case-sensitive) whose time is at or
		/// after lastPollDate; a line stamped exactly at lastPollDate counts as unread.
		/// </summary>
		public static List<ChatLine> GetUnreadOperatorChats(string userName, DateTime lastPollDate)
		{
			lock (_operatorChatLines)
			{
				return _operatorChatLines.FindAll(delegate(ChatLine line)
				{
					return !line.Name.Equals(userName, StringComparison.CurrentCulture) && line.DateTime >= lastPollDate;
				});
			}
		}
	}
}

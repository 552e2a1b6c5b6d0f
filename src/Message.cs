using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace SICRET_PDA
{
	/// <summary>
	/// Class that defines a message that is going to be sent between PDA an Server
	/// </summary>
	public class Message
	{
		/// <summary>
		/// Marks the end of message transmission
		/// </summary>
		public const string EOF = "<EOF>";

		/// <summary>
		/// Defines the type of the Message
		/// </summary>
		public enum MessageType
		{
			/// <summary>
			/// Values are sent as their integer in the type attribute, so reordering or inserting
			/// members changes what each side reads.
			/// </summary>
			Error,
			Welcome,
			Notification,
			LogIn,
			Confirmation,
			KeepAlive,
			LogUpload
		}

		/// <summary>
		/// Get or sets the type of the message
		/// </summary>
		public Message.MessageType Type { get; set; }

		/// <summary>
		/// Get or sets the id of the Message.
		/// Only used in Confirmation type.
		/// </summary>
		public string Id { get; set; }

		/// <summary>
		/// Get or sets the content of the Message
		/// </summary>
		public string Body { get; set; }

		/// <summary>
		/// Initializes a new instance of the Message class
		/// </summary>
		public Message(MessageType type)
		{
			Type = type;
		}

		/// <summary>
		/// Initializes a new instance of the Message class
		/// </summary>
		public Message(MessageType type, string body)
		{
			Type = type;
			Body = body;
		}

		/// <summary>
		/// Initializes a new instance of the Message class
		/// </summary>
		public Message(MessageType type, string body, string id)
		{
			Type = type;
			Body = body;
			Id = id;
		}

		/// <summary>
		/// Initializes a new instance of the Message class
		/// </summary>
		public Message(string xml)
		{
			// Never throws: empty input, a missing message element, a missing type attribute or
			// any parse failure all yield Type Error.
			try
			{
				// Remover o sinal de fim se tiver lá
				xml = RemoveEof(xml);

				if (string.IsNullOrEmpty(xml) || (xml.Trim().Length == 0))
				{
					this.Type = MessageType.Error;
					return;
				}

				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);

				XmlNodeList lst = doc.GetElementsByTagName("message");

				if (lst.Count == 0)
				{
					this.Type = MessageType.Error;
					return;
				}

				XmlNode node = lst[0];
				this.Type = (MessageType)Int32.Parse(node.Attributes["type"].Value);

				if (node.HasChildNodes)
				{
					for (int i = 0; i < node.ChildNodes.Count; i++)
					{
						XmlNode child = node.ChildNodes[i];
						// If id or body repeats, the last one wins.
						if (child.Name.Equals("id"))
						{
							this.Id = child.InnerText;
						}
						else if (child.Name.Equals("body"))
						{
							this.Body = child.InnerText;
						}
					}
				}
			}
			catch (Exception)
			{
				this.Type = Message.MessageType.Error;
			}
		}

		/// <summary>
		/// Deserializes all the Messages from a xml.
		/// Also sets the xml to the left over that does not get serialized
		/// </summary>
		public static List<Message> GetMessages(ref string xml)
		{
			// Null or empty input leaves xml unchanged.
			if (string.IsNullOrEmpty(xml))
			{
				return new List<Message>();
			}

			List<Message> messages = new List<Message>();
			string temp;
			string x = xml;

			// Each text before a marker becomes one message. For "A<EOF>B<EOF>C" two messages are
			// returned and xml becomes "C", to be joined with the next received text. An empty
			// segment between markers gives an Error message.
			int i = x.IndexOf(Message.EOF);

			while (i > -1)
			{
				temp = x.Substring(0, i);
				x = x.Remove(0, temp.Length + Message.EOF.Length);
				messages.Add(new Message(temp));

				i = x.IndexOf(Message.EOF);
			}

			xml = x;

			return messages;
		}

		/// <summary>
		/// Gets the string representation of the message
		/// </summary>
		public override string ToString()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				XmlElement msgElm = (XmlElement)
						doc.AppendChild(doc.CreateElement("message"));

				msgElm.SetAttribute("type", ((Int32)this.Type).ToString());

				string tmpId = RemoveEof(this.Id);
				// Empty id or body is omitted, so it reads back as null.
				if (!string.IsNullOrEmpty(tmpId))
				{
					msgElm.AppendChild(doc.CreateElement("id")).InnerText = tmpId;
				}

				string tmpBody = RemoveEof(this.Body);
				if (!string.IsNullOrEmpty(tmpBody))
				{
					msgElm.AppendChild(doc.CreateElement("body")).InnerText = tmpBody;
				}

				return doc.OuterXml + Message.EOF;
			}
			catch (Exception ex)
			{
				throw new Exception("Unable to generate a xml string from the Message", ex);
			}
		}

		/// <summary>
		/// Gets the byte array representation of the message
		/// </summary>
		public byte[] ToByteArray()
		{
            // UTF-16 bytes; the receiver must decode with the same encoding before splitting on
            // the marker.
            return Encoding.Unicode.GetBytes(this.ToString());
		}

		/// <summary>
		/// Removes the indicator of EOF
		/// </summary>
		private string RemoveEof(string str)
		{
			return str == null ? null : str.Replace(Message.EOF, string.Empty);
		}
	}
}

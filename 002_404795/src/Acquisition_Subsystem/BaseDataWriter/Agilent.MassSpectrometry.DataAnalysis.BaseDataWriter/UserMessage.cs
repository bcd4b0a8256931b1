using System;
using System.Globalization;
using System.Reflection;

namespace Agilent.MassSpectrometry.DataAnalysis
    {
    /// <summary>
    /// Severity of a user message.
    /// </summary>
    public enum UserMessageType
        {
        Info = 0,
        Alert = 1,
        Warning = 2,
        Error = 3,
        kUMTError = Error,
        }

    /// <summary>
    /// Application that raised a user message.
    /// </summary>
    public enum AppModule
        {
        Unknown = 0,
        BaseDataWriter = 1,
        }

    /// <summary>
    /// Program part that raised a user message.
    /// </summary>
    public enum ProgramModule
        {
        UNKNOWN = 0,
        General = 1,
        AgtWifRead = 2,
        }

    /// <summary>
    /// Gives the severity of a message id (a member of a messages enum).
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MessageTypeAttribute : Attribute
        {
        private UserMessageType m_MessageType;

        /// <summary>
        /// Marks a message id with its severity.
        /// </summary>
        /// <param name="messageType">Severity of the message</param>
        public MessageTypeAttribute(UserMessageType messageType)
            {
            m_MessageType = messageType;
            }

        /// <summary>
        /// Severity of the message.
        /// </summary>
        public UserMessageType MessageType
            {
            get { return m_MessageType; }
            }
        }

    /// <summary>
    /// A message for the user: its id, severity, origin and text.
    /// </summary>
    public interface IUserMessage
        {
        /// <summary>Message id (member of a messages enum).</summary>
        Enum MessageId { get; }
        /// <summary>Severity, from the MessageType attribute of the message id.</summary>
        UserMessageType UserMessageType { get; }
        /// <summary>Text of the message, with its arguments filled in.</summary>
        string Message { get; }
        }

    /// <summary>
    /// A user message. The text is the library string named like the message id, formatted with the arguments.
    /// </summary>
    public class UserMessage : IUserMessage
        {
        private Enum m_MessageId;
        private object[] m_Args;

        /// <summary>
        /// Creates a user message.
        /// </summary>
        /// <param name="appModule">Application that raises the message</param>
        /// <param name="source">Source (may be empty)</param>
        /// <param name="programModule">Program part that raises the message</param>
        /// <param name="messageId">Message id</param>
        /// <param name="args">Arguments of the message text</param>
        public UserMessage(AppModule appModule, string source, ProgramModule programModule, Enum messageId, params object[] args)
            {
            m_MessageId = messageId;
            m_Args = args;
            }

        public Enum MessageId
            {
            get { return m_MessageId; }
            }

        public UserMessageType UserMessageType
            {
            get
                {
                FieldInfo fieldInfo = m_MessageId.GetType().GetField(m_MessageId.ToString());
                MessageTypeAttribute attribute = fieldInfo == null ? null :
                    (MessageTypeAttribute)Attribute.GetCustomAttribute(fieldInfo, typeof(MessageTypeAttribute));
                return attribute == null ? UserMessageType.Error : attribute.MessageType;
                }
            }

        public string Message
            {
            get
                {
                string text = BaseUtilities.GetResourceString(m_MessageId.ToString(), true);
                if (m_Args != null && m_Args.Length > 0)
                    {
                    text = String.Format(CultureInfo.CurrentCulture, text, m_Args);
                    }
                return text;
                }
            }

        public override string ToString()
            {
            return Message;
            }
        }

    /// <summary>
    /// Exception carrying user messages.
    /// </summary>
    public class MSDAApplicationException : ApplicationException
        {
        private IUserMessage[] m_UserMessages;

        /// <summary>
        /// Creates the exception for one user message.
        /// </summary>
        /// <param name="userMessage">The message</param>
        public MSDAApplicationException(IUserMessage userMessage)
            : base(userMessage.Message)
            {
            m_UserMessages = new IUserMessage[] { userMessage };
            }

        /// <summary>
        /// The user messages of the exception.
        /// </summary>
        public IUserMessage[] UserMessages
            {
            get { return m_UserMessages; }
            }
        }
    }

// Stand-in for the maker's Plover framework services (log, service factory, XML helpers, signed-in
// user), written for this module: only the members that it calls.
using System;
using System.IO;
using System.Xml.Serialization;
using ZENROVIA.Plover.AccessControl.Util;

namespace ZENROVIA.Plover.Log
{
    public class LogMessage
    {
        public LogMessage(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

        public string Message { get; private set; }
        public Exception Exception { get; private set; }
    }

    /// <summary>
    /// Appends each message and its exception to error.log beside the program.
    /// </summary>
    public static class LogRecorder
    {
        public static void WriteError(LogMessage message)
        {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "error.log"),
                DateTime.Now + " " + message.Message + Environment.NewLine + message.Exception + Environment.NewLine);
        }
    }
}

namespace ZENROVIA.Plover.Protocol
{
    /// <summary>
    /// Gives the in-process replacement of the budget service (Stubs.XmlBudgetService).
    /// </summary>
    public class ServiceFactory
    {
        private static readonly ServiceFactory instance = new ServiceFactory();
        private readonly object service = new Stubs.XmlBudgetService();

        public static ServiceFactory Instance
        {
            get { return instance; }
        }

        public T GetService<T>()
        {
            return (T)service;
        }
    }
}

namespace ZENROVIA.Plover.Utils
{
    public static class XmlSerializationHelper
    {
        public static string Serialize<T>(object obj)
        {
            return Serialize(typeof(T), obj);
        }

        public static string Serialize(object obj)
        {
            return obj == null ? null : Serialize(obj.GetType(), obj);
        }

        public static T Deserialize<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return default(T);
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        private static string Serialize(Type type, object obj)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(type).Serialize(writer, obj);
            return writer.ToString();
        }
    }
}

namespace ZENROVIA.Audit.Utils.Util
{
    public static class ObjectCloner
    {
        /// <summary>
        /// A deep copy through XML serialization.
        /// </summary>
        public static object Clone(object obj)
        {
            string xml = ZENROVIA.Plover.Utils.XmlSerializationHelper.Serialize(obj);
            return new XmlSerializer(obj.GetType()).Deserialize(new StringReader(xml));
        }
    }
}

namespace ZENROVIA.Plover.AccessControl.Util
{
    public class User
    {
        public string UserName { get; set; }
    }

    /// <summary>
    /// Sign-in stand-in: the current user is the operating system's user.
    /// </summary>
    public class UserProvider
    {
        public User CurrentUser
        {
            get { return new User { UserName = Environment.UserName }; }
        }
    }
}

namespace ZENROVIA.Plover.AccessControl.ApplicationData
{
    public static class ApplicationData
    {
        private static readonly UserProvider userProvider = new UserProvider();

        public static UserProvider UserProvider
        {
            get { return userProvider; }
        }
    }
}

/*
 * Reports a message either by throwing it or by appending it to an Exception.xml log under
 * Config.RootPath, chosen by Config.IsDisplayException on each call. The two Show overloads make
 * that choice, and only the logging branch touches the file. Write loads the existing log, or
 * starts a new document with a Root element, appends one timestamped Error element and saves the
 * whole document back. Clear swaps the log for an empty Root document, and Path exposes the same
 * file location.
 */
using System;
using System.Xml.Linq;
using System.IO;

namespace Comm
{
    public class Message
    {
        public static void Show(string strMsg)
        {
            if (Config.IsDisplayException)
            {
                throw new Exception(strMsg);
            }
            else
            {
                Write(strMsg);
            }
        }
        public static void Show(string strMsg,Exception ex)
        {
            if (Config.IsDisplayException)
            {
                throw new Exception(strMsg,ex);
            }
            else
            {
                // The stack trace is joined straight onto the message with no separator, and a
                // null ex throws NullReferenceException here.
                Write(strMsg+ex.StackTrace);
            }
        }
        public static string Path
        {
            get 
            {
                string strSavePath = Config.RootPath + @"Exception.xml";
                return strSavePath;
            }
        }
        public static void Clear()
        {
            string strSavePath=Config.RootPath+@"Exception.xml";
            // The old file is deleted before the new one is saved, so a failed save leaves no log
            // at all.
            if (System.IO.File.Exists(strSavePath))
            {
                System.IO.File.Delete(strSavePath);
            }

            XDocument xdom = new XDocument();
            xdom.Add(new XElement("Root"));
            try
            {
                xdom.Save(strSavePath);
            }
            catch (Exception ex )
            {
                // The message is wrapped with the original exception kept as the inner exception.
                throw new Exception(ex.Message, ex );
            }

        }
        private static void Write(string strMsg)
        {


            string strSavePath = Config.RootPath + @"Exception.xml";
            XDocument xdom ;
            if (System.IO.File.Exists(strSavePath))
            {
                // A log that is not well-formed XML makes Load throw, so nothing is logged until
                // Clear rebuilds the file.
                xdom = System.Xml.Linq.XDocument.Load(strSavePath); 
            }
            else
            {
                xdom = new XDocument();
                xdom.Add(new XElement("Root"));
            }

            // The attribute uses the current culture's default date format in local time, so
            // entries written under different cultures may be formatted differently.
            var xele = new XElement("Error",new XAttribute ("DateTime",DateTime.Now.ToString()),strMsg );

            xdom.Root.Add(xele);
           

            try
            {
                xdom.Save(strSavePath);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            

        }
    }
}

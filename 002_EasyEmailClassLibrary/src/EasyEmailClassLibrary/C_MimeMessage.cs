using System;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Net.Mail;

namespace EasyEmailClassLibrary
{

    public static class C_MimeMessage
    {
        /// <summary>
        /// Generate a MIME message one time.
        /// </summary>
        /// <param name="m">The message to generate MIME</param>
        /// <returns>The MIME string representation of the message</returns>
        public static string ToMimeString(this MailMessage m)
        {
            // create local SmtpClient that writes to the pickup directory
            SmtpClient client = new SmtpClient() { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory };
            using (TemporaryDirectory tempDirectory = new TemporaryDirectory())
            {
                client.PickupDirectoryLocation = tempDirectory.DirectoryPath;
                try
                {
                    client.Send(m);
                }
                catch (Exception ex)
                {
                   throw;
                }
                var tempMessageFile = Directory
                                            .GetFiles(client.PickupDirectoryLocation)
                                            .FirstOrDefault();
                if (tempMessageFile != null)
                {
                    var messageBytes = (string)null;
                    try
                    {
                        messageBytes = File.ReadAllText(tempMessageFile);
                    }
                    catch(Exception ex)
                    {
                        throw;
                    }
                    
                    return messageBytes;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Generate a MIME message one time.
        /// </summary>
        /// <param name="m">The message to generate MIME</param>
        /// <returns>The MIME byte representation of the message</returns>
        public static byte[] ToMime(this MailMessage m)
        {
           string res=m.ToMimeString();

            return System.Text.Encoding.UTF8.GetBytes(res);
        }

    }
}

/*
 * Extension methods that turn a MailMessage into MIME bytes by building the framework's internal
 * MailWriter over a stream through reflection and invoking MailMessage's non-public Send on it.
 * Save with a file name writes to a file, SaveToMime writes to memory, and Save without arguments
 * decodes those bytes as UTF-8. Send takes two or three arguments depending on the framework
 * build, so its parameter count chooses the argument list. When the Send call fails,
 * C_MimeMessage.ToMime supplies the bytes instead. The writer is then closed through its
 * non-public Close.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Mail;
using System.Reflection;
using System.IO;
namespace EasyEmailClassLibrary {
    public static class C_MailMessage {

        //********************************************************
        // Save
        //********************************************************
        public static void Save(this MailMessage Message, String FileName)
        {
            Assembly _assembly = typeof(SmtpClient).Assembly;
            // MailWriter is not public, so it is looked up by name in the assembly that holds
            // SmtpClient.
            Type _mailWriterType = _assembly.GetType("System.Net.Mail.MailWriter");

            // FileMode.Create truncates an existing file of the same name.
            using(FileStream _fileStream = new FileStream(FileName, FileMode.Create))
            {
                // Get reflection info for MailWriter contructor
                ConstructorInfo _mailWriterContructor = _mailWriterType.GetConstructor(
                BindingFlags.Instance | BindingFlags.NonPublic, null,
                new Type[] { typeof(Stream) }, null);

                // Construct MailWriter object with our FileStream
                object _mailWriter = _mailWriterContructor.Invoke(new object[] { _fileStream });

                // Get reflection info for Send() method on MailMessage
                MethodInfo _sendMethod = typeof(MailMessage).GetMethod("Send",
                BindingFlags.Instance | BindingFlags.NonPublic);
                // Records whether Send succeeded; when it did not, the fallback at the end is
                // used.
                bool sendIsCalled = false;
                try
                {
                    // The arguments are the writer and true, plus a second true for the
                    // three-parameter form; a failing Invoke is swallowed and leaves sendIsCalled
                    // false.
                    if (_sendMethod.GetParameters().Length == 2) //.net 4.0
                    {
                        try
                        {
                            _sendMethod.Invoke(Message,
                            BindingFlags.Instance | BindingFlags.NonPublic, null,
                            new object[] { _mailWriter, true }, null);
                            sendIsCalled = true;
                        }
                        catch
                        {
                        }
                    }
                    else //.net 4.5
                    {
                        try
                        {
                            _sendMethod.Invoke(Message,
                            BindingFlags.Instance | BindingFlags.NonPublic, null,
                            new object[] { _mailWriter, true, true }, null);
                            sendIsCalled = true;
                        }
                        catch
                        {
                        }

                    }
                }
                catch (Exception e)
                {
                    C_Exception.ShowException(e);
                }

                // Finally get reflection info for Close() method on our MailWriter
                MethodInfo _closeMethod = _mailWriter.GetType().GetMethod("Close",
                BindingFlags.Instance | BindingFlags.NonPublic);

                // Call close method
                _closeMethod.Invoke(_mailWriter,
                    BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new object[] { }, null);

                // When Send failed, the file is written again from C_MimeMessage.ToMime's bytes.
                if (!sendIsCalled)
                {
                    byte[] result = C_MimeMessage.ToMime(Message);
                    File.WriteAllBytes(FileName, result);
                }

            }
        
        }

       

        //********************************************************
        // Save
        //********************************************************
        public static String Save(this MailMessage Message)
        {
            // Returns null when SaveToMime throws.
            String result = null;
            
            //convert to string

            try 
            { 
                byte[] msg = SaveToMime(Message);
                result = Encoding.UTF8.GetString(msg);
            }
            catch { }
                        
            return result;
        }


        //********************************************************
        // SaveToMime
        // Saves email as byte array according mime definition
        //********************************************************
        public static byte[] SaveToMime(this MailMessage Message)
        {

            byte[] result = new byte[0];

            //attachments must be read from the beginning
            foreach (Attachment attachment in Message.Attachments)
            {
                try
                {
                    // Rewinds each attachment stream so its content is written from the start even
                    // if it was read before, for example by an earlier save; streams that cannot
                    // seek throw here and are skipped.
                    if (attachment.ContentStream != null)
                        attachment.ContentStream.Position = 0;
                }
                catch
                {
                }
            }

            // Get reflection info for MailWriter contructor

            Assembly _assembly = typeof(SmtpClient).Assembly;
            Type _mailWriterType =_assembly. GetType("System.Net.Mail.MailWriter");
            // Mono's System.Net.Mail has no MailWriter, and its pickup-directory path drops the
            // linked images of an HTML-only message: MimeKit writes the MIME, each linked image
            // as a related part.
            if (_mailWriterType == null)
            {
                MimeKit.FormatOptions options = MimeKit.FormatOptions.Default.Clone();
                options.NewLineFormat = MimeKit.NewLineFormat.Dos;
                using (MemoryStream stream = new MemoryStream())
                {
                    MimeKit.MimeMessage.CreateFromMailMessage(Message).WriteTo(options, stream);
                    return stream.ToArray();
                }
            }



            using(MemoryStream _fileStream = new MemoryStream())
            {



                ConstructorInfo _mailWriterContructor = _mailWriterType.GetConstructor(
                    BindingFlags.Instance | BindingFlags.NonPublic, null,
                    new Type[] { typeof(Stream) }, null);

                // Construct MailWriter object with our FileStream
                object _mailWriter = _mailWriterContructor.Invoke(new object[] { _fileStream });

                // Get reflection info for Send() method on MailMessage
                MethodInfo _sendMethod = typeof(MailMessage).GetMethod("Send",
                BindingFlags.Instance | BindingFlags.NonPublic);

                bool isException;
                bool sendIsCalled;
                // result starts as an empty array and comes back either unchanged or holding the
                // ToMime bytes when Send failed.
                result = InvokeSendMethod(Message, result, _mailWriter, _sendMethod, out isException, out sendIsCalled);

                if (isException)
                {
                    return result;
                }

                // ToArray copies whatever Send wrote into memory; when Send failed, result keeps
                // the fallback bytes.
                if (sendIsCalled && _fileStream != null)
                {
                    result = _fileStream.ToArray();
                }

                // Finally get reflection info for Close() method on our MailWriter
                MethodInfo _closeMethod = _mailWriter.GetType().GetMethod("Close",
                BindingFlags.Instance | BindingFlags.NonPublic);

                // Call close method

                _closeMethod.Invoke(_mailWriter,
                BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { }, null);

            }

            return result;

        }

        /// <summary>
        /// Tries Send on the writer and, when it fails, returns C_MimeMessage.ToMime's bytes. Any
        /// error from the fallback or from reading Send's parameters is wrapped in an Exception
        /// carrying the SaveToMimeError resource message and thrown to the caller.
        /// </summary>
        private static byte[] InvokeSendMethod(MailMessage Message, byte[] result, object _mailWriter, MethodInfo _sendMethod, out bool isException, out bool sendIsCalled)
        {
            isException = false;
            sendIsCalled = false;
            try
            {

                if (_sendMethod.GetParameters().Length == 2) //.net 4.0
                {
                    try
                    {
                        _sendMethod.Invoke(Message,
                           BindingFlags.Instance | BindingFlags.NonPublic, null,
                           new object[] { _mailWriter, true }, null);
                        sendIsCalled = true;
                    }
                    catch
                    {
                    }

                }
                else //.net 4.5
                {
                    try
                    {
                        _sendMethod.Invoke(Message,
                        BindingFlags.Instance | BindingFlags.NonPublic, null,
                        new object[] { _mailWriter, true, true  }, null);
                        sendIsCalled = true;
                    }
                    catch
                    {
                    }

                }
                if (!sendIsCalled)
                {
                    try
                    {
                        result = C_MimeMessage.ToMime(Message);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                isException = true;
                Exception e = new Exception(SoldeDex.Properties.Resources.SaveToMimeError, ex);
                throw e;
            }
            return result;
        }
    }
}

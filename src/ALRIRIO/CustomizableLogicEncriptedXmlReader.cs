/*
 * Reads project and function block files. It detects the encrypted form by its header, decrypts it
 * with AES-CBC under a PBKDF2-derived key, and returns plain bytes, a string or an XmlTextReader.
 * Files without the header are passed through as read. Encrypt is the counterpart used by the
 * writer class, and both directions take the key from CreateKey. The instance owns the memory
 * stream behind the reader it creates, so that reader must be consumed before Dispose.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace ALRIRIO
{
    /// <summary>
    /// Reads project and FB files, encrypted (.cml/.dtl) or plain (.cmx/.xml).
    /// Encrypted format: the 8 byte magic "CLXENC01", a 16 byte IV, then the UTF-8 XML encrypted
    /// with AES-256-CBC (PKCS7) under a key derived (PBKDF2) from the editor's file passphrase.
    /// A file without the magic is read as plain XML.
    /// </summary>
    public class CustomizableLogicEncriptedXmlReader : IDisposable
    {
        /// <summary>
        /// Files whose first bytes equal this header are treated as encrypted.
        /// </summary>
        private static readonly byte[] MAGIC = Encoding.ASCII.GetBytes("CLXENC01");
        private static readonly byte[] SALT = Encoding.ASCII.GetBytes("CustomizableLogicFile");
        private const string PASSPHRASE = "CustomizableLogicProjectFile";
        /// <summary>
        /// Encrypt and Decrypt must use the same passphrase, salt and iteration count, or Decrypt
        /// derives a different key.
        /// </summary>
        private const int KEY_ITERATIONS = 1000;

        private MemoryStream m_stream = null;

        /// <summary>A reader over the (decrypted) XML of a file.</summary>
        public XmlTextReader CreateXmlReader(string strFilePath)
        {
            byte[] plain = ReadPlainBytes(strFilePath);
            // The stream is kept in a field because XmlTextReader reads from it lazily. It is
            // released only in Dispose.
            m_stream = new MemoryStream(plain);
            XmlTextReader xmlReader = new XmlTextReader(m_stream);
            // With no resolver, external resources such as DTDs referenced by the XML are not
            // fetched.
            xmlReader.XmlResolver = null;
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;
            return xmlReader;
        }

        /// <summary>The (decrypted) XML text of a file.</summary>
        public string ReadAllText(string strFilePath)
        {
            byte[] plain = ReadPlainBytes(strFilePath);
            // A byte order mark in the data takes precedence over the UTF-8 default.
            using (StreamReader reader = new StreamReader(new MemoryStream(plain), Encoding.UTF8, true))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>The file bytes, decrypted when the file is encrypted.</summary>
        public static byte[] ReadPlainBytes(string strFilePath)
        {
            byte[] data = File.ReadAllBytes(strFilePath);
            return IsEncrypted(data) ? Decrypt(data) : data;
        }

        public static bool IsEncrypted(byte[] data)
        {
            // The header and a full 16-byte IV must both fit. For example, 23 bytes that start
            // with the header still count as plain, and this check also keeps the IV copy in
            // Decrypt in bounds.
            if (data == null || data.Length < MAGIC.Length + 16)
            {
                return false;
            }
            for (int i = 0; i < MAGIC.Length; i++)
            {
                if (data[i] != MAGIC[i])
                {
                    return false;
                }
            }
            return true;
        }

        private static byte[] CreateKey()
        {
            // The inputs are constant, so every call derives the same 32-byte key for AES-256.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(PASSPHRASE, SALT, KEY_ITERATIONS))
            {
                return derive.GetBytes(32);
            }
        }

        internal static byte[] Encrypt(byte[] plain)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = CreateKey();
                // A fresh IV per call makes repeated saves of the same XML differ. It is stored
                // right after the header so Decrypt can read it back.
                aes.GenerateIV();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(MAGIC, 0, MAGIC.Length);
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        // PKCS7 pads to a multiple of 16 bytes. For example, 100 bytes of XML give
                        // 112 cipher bytes and a 136-byte file (8 + 16 + 112).
                        byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                        output.Write(cipher, 0, cipher.Length);
                    }
                    return output.ToArray();
                }
            }
        }

        internal static byte[] Decrypt(byte[] data)
        {
            using (Aes aes = Aes.Create())
            {
                byte[] iv = new byte[16];
                // The IV sits at bytes 8 to 23, directly after the header.
                Array.Copy(data, MAGIC.Length, iv, 0, iv.Length);
                aes.Key = CreateKey();
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                int offset = MAGIC.Length + iv.Length;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // With a wrong key or corrupt data, the padding check fails and throws a
                    // CryptographicException.
                    return decryptor.TransformFinalBlock(data, offset, data.Length - offset);
                }
            }
        }

        public void Dispose()
        {
            // Calling Dispose again does nothing.
            if (m_stream != null)
            {
                m_stream.Dispose();
                m_stream = null;
            }
        }
    }
}

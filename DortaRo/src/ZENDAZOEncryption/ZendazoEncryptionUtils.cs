/*
 * ZENDAZOEncryption is the entry point. For a non-empty first table it sets the config paths,
 * copies contact fields into the three EDB*Number columns, then encrypts the column names read
 * from config\ZendazoEncryption.xml through SecurityUtil.Encrypt. The static paths are set by
 * InitFilePath on each call, before InitListNames and error logging use them. Failures are written
 * to the log in the config directory and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DortaRo.Common;
using MIDETORSecurity;

namespace DortaRo.ZENDAZOEncryption
{
    public class ZendazoEncryptionUtils
    {
        /// <summary>
        /// Both paths are set on each call by InitFilePath. They stay empty until the first
        /// non-empty DataSet is handled.
        /// </summary>
        static string fullPath = string.Empty;
        static string directoryPath = string.Empty;
        /// <summary>
        /// Encrypts the columns named in the config file. If the file cannot be read, it falls back
        /// to the three ZENDAZO*Number columns.
        /// </summary>
        private static void SetZENDAZOEncryptionField(DataTable dtTable)
        {
            List<string> listNames = InitListNames();
            if (listNames == null) listNames = new List<string>() { "EDBMNumber", "EDBPNumber", "EDBNNumber" };

            SecurityUtil.Encrypt(dtTable, listNames);
        }

        /// <summary>
        /// Copies mobile, phone and consignee name into the ZENDAZO* columns that get encrypted,
        /// so the table must already have all six columns.
        /// </summary>
        private static void InitEncryptionField(DataTable dt)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                dr["EDBMNumber"] = dr["联系手机"];
                dr["EDBPNumber"] = dr["联系电话"];
                dr["EDBNNumber"] = dr["收货人姓名"];
            }
        }

        public static void ZENDAZOEncryption(DataSet ds)
        {
            try
            {
                // Only Tables[0] is handled. A null DataSet, no tables or zero rows leaves the
                // data untouched.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    InitFilePath();

                    // Copying runs before encryption so the encrypted columns hold the contact
                    // values. The three source columns are not changed here.
                    InitEncryptionField(ds.Tables[0]);

                    SetZENDAZOEncryptionField(ds.Tables[0]);
                }
            }
            catch (Exception exp)
            {
                ReadErrMessage.WriteLog(directoryPath, "ZendazoEncryptionUtils", "ZendazoEncryption:" + exp.ToString());
            }
        }



        /// <summary>
        /// Returns null on any load or parse failure, which makes the caller use the three default
        /// columns. Fields are split on ',' without trimming, so "a, b" gives "a" and " b", and an
        /// empty string gives one empty name.
        /// </summary>
        private static List<string> InitListNames()
        {
            List<string> result = null;
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(fullPath);
                // A null fields value throws inside the try and also yields null.
                ZendazoEncryptionField configdetail = Deserialize<ZendazoEncryptionField>(xdoc.InnerXml);
                if (configdetail != null)
                {
                    result = new List<string>();
                    string[] arrNames = configdetail.fields.Split(',');
                    for (int i = 0; i < arrNames.Length; i++)
                    {
                        result.Add(arrNames[i]);
                    }
                }
            }
            catch (Exception exp)
            {
                ReadErrMessage.WriteLog(directoryPath, "ZendazoEncryptionUtils", "InitListNames:" + exp.ToString());
            }

            return result;
        }


        private static void InitFilePath()
        {
            // Only the folder is created. A missing XML file makes Load throw, so the default
            // column list is used.
            directoryPath = AppDomain.CurrentDomain.BaseDirectory + "config\\";
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            fullPath = directoryPath + "ZendazoEncryption.xml";
        }


        /// <summary>
        /// Parses the XML text with XmlSerializer. Malformed XML throws, and the caller catches it.
        /// </summary>
        private static T Deserialize<T>(string configXml)
        {

            T result;
            result = default(T);
            var xmlSerializer = new XmlSerializer(typeof(T));
            using (var reader = new StringReader(configXml))
            {
                result = (T)xmlSerializer.Deserialize(reader);
            }
            return result;
        }
    }
}

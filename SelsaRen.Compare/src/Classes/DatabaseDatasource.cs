/*
 * Pairs connection settings with the name, schema and type of one database object, so one
 * serializable value names both a server and an object on it. Clone fills an existing instance in
 * place: connection settings come from CopyFrom, then the three object fields are set.
 */
using SelsaRen.Common.MsSQL.Db;
using System;
namespace SelsaRen.Compare.Classes
{
    [Serializable]
    public class DatabaseDatasource : MsSQLConnectionInfo
    {
        #region Properties

        private string m_objectName = string.Empty;
        public string ObjectName
        {
            get { return m_objectName; }
            set { m_objectName = value; }
        }


        private string m_objectSchema = string.Empty;
        public string ObjectSchema
        {
            get { return m_objectSchema; }
            set { m_objectSchema = value; }
        }

        private string m_objectType = string.Empty;
        public string ObjectType
        {
            get { return m_objectType; }
            set { m_objectType = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Overwrites this instance instead of returning a new one.
        /// </summary>
        public void Clone(MsSQLConnectionInfo dbInfo, string objectName, string objectType, string objectSchema)
        {
            CopyFrom(dbInfo);
            ObjectName = objectName;
            ObjectType = objectType;
            ObjectSchema = objectSchema;
        }

        #endregion

    }
}

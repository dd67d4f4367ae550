/*
 * Reads invoice layouts and invoice print data from one DataSet XML file, and counts prints in
 * that file. Each public call reloads the whole file, so nothing is cached between calls. Rows
 * filters a table by ID and an optional business type, and Select copies those rows into an empty
 * clone. The public methods put the resulting tables into a new DataSet. Only UpdatePrintTimes
 * writes, and it rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;

namespace Brisalin.LANLEVO.Framework.BusinessLogic
{
    /// <summary>
    /// 票据数据的业务逻辑。数据保存在一个 DataSet XML 文件中(路径为 appSettings 的 InvoiceDataFile,
    /// 默认是程序目录下的 InvoiceData.xml),包含以下表:
    /// InvoiceLayout(InvoiceLayoutID, InvoiceLayoutData)、
    /// Data(每张票据一行:InvoiceID, BusinessType, InvoiceNo, PrintTimes 及格式绑定的字段)、
    /// DataDetail(明细行:InvoiceID 及表格绑定的字段)。
    /// </summary>
    public sealed class InvoiceManagerLogic
    {
        /// <summary>
        /// 唯一实例
        /// </summary>
        public static readonly InvoiceManagerLogic Instance = new InvoiceManagerLogic();

        private InvoiceManagerLogic()
        {
        }

        private static string DataFile
        {
            // Path.Combine uses an absolute InvoiceDataFile as it is, while a relative one
            // resolves against the application base directory, not the working directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["InvoiceDataFile"] ?? "InvoiceData.xml"); }
        }

        private static DataSet Load()
        {
            DataSet file = new DataSet();
            // ReadSchema applies the schema stored in the file, so the ID and PrintTimes columns
            // come back typed as the int casts below expect.
            file.ReadXml(DataFile, XmlReadMode.ReadSchema);
            return file;
        }

        /// <summary>
        /// 表中 ID 一致的行(businessType 不为 null 时业务类型也须一致)
        /// </summary>
        private static IEnumerable<DataRow> Rows(DataTable table, string idColumn, int id, string businessType)
        {
            foreach (DataRow row in table.Rows)
            {
                // BusinessType must equal the given string by value, so a DBNull or non-string
                // cell never matches a non-null businessType.
                if ((int)row[idColumn] == id && (businessType == null || Equals(row["BusinessType"], businessType)))
                {
                    yield return row;
                }
            }
        }

        /// <summary>
        /// 复制表结构及 <see cref="Rows"/> 选出的行
        /// </summary>
        private static DataTable Select(DataTable table, string idColumn, int id, string businessType)
        {
            DataTable result = table.Clone();
            foreach (DataRow row in Rows(table, idColumn, id, businessType))
            {
                result.ImportRow(row);
            }
            return result;
        }

        /// <summary>
        /// 获取票据打印格式:表 0 为该格式的行,其后是 Data、DataDetail 的表结构
        /// </summary>
        public DataSet GetInvoiceData(int layoutId)
        {
            DataSet file = Load();
            DataSet ds = new DataSet();
            // Table 0 may hold zero or more layout rows, while Data and DataDetail come back as
            // empty tables that carry only their schema.
            ds.Tables.Add(Select(file.Tables["InvoiceLayout"], "InvoiceLayoutID", layoutId, null));
            ds.Tables.Add(file.Tables["Data"].Clone());
            ds.Tables.Add(file.Tables["DataDetail"].Clone());
            return ds;
        }

        /// <summary>
        /// 获取一张票据的打印数据:表 Data(该票据一行)和 DataDetail(其明细行)
        /// </summary>
        public DataSet GetInvoicePrintData(int invoiceId, string businessType)
        {
            DataSet file = Load();
            DataSet ds = new DataSet();
            ds.Tables.Add(Select(file.Tables["Data"], "InvoiceID", invoiceId, businessType));
            ds.Tables.Add(Select(file.Tables["DataDetail"], "InvoiceID", invoiceId, null));
            return ds;
        }

        /// <summary>
        /// 票据的打印次数加一并保存。成功返回 0,没有该票据时返回 1
        /// </summary>
        public int UpdatePrintTimes(int invoiceId, string businessType, int layoutId)
        {
            DataSet file = Load();
            foreach (DataRow row in Rows(file.Tables["Data"], "InvoiceID", invoiceId, businessType))
            {
                // Only the first matching row changes (PrintTimes 3 becomes 4), and the file is
                // rewritten with its schema before the method returns 0.
                row["PrintTimes"] = (int)row["PrintTimes"] + 1;
                file.WriteXml(DataFile, XmlWriteMode.WriteSchema);
                return 0;
            }
            return 1;
        }
    }
}

/*
 * Builds a Hashtable from table BAS_A1, keyed by column BAS_A1_30 with BAS_A1_50 as the value.
 * Only rows whose BAS_A1_100 is the string "1" and whose key is not null are included.
 */
using System;
using System.Data;
using System.Collections;

namespace Callemex.Utils
{
	/// <summary>
	/// 处理Session中固定值数据的相关操作
	/// </summary>
	public class SessionUtilsSQL:ISessionUtils
	{
		/// <summary>
		/// 得到组织机构简名作为key,组织机构校码作为value的HashTable
		/// </summary>
		/// <returns></returns>
		public Hashtable GroupDictHashTable()
		{
			Hashtable hashTable = new Hashtable();
			string strSQL=" SELECT * FROM BAS_A1 ";
			using (IDataReader sdr = DataAccessor.ExecuteReader(strSQL))
			{
				while(sdr.Read())
				{
					// The as cast yields null for a non-string value, so such rows are skipped
					// like any value other than "1".
					if(sdr["BAS_A1_30"]!=DBNull.Value&&(sdr["BAS_A1_100"] as string)=="1")
					{
						// Hashtable.Add throws on a repeated BAS_A1_30 key. A null BAS_A1_50
						// becomes an empty string.
						hashTable.Add(sdr["BAS_A1_30"].ToString(),sdr["BAS_A1_50"].ToString());
					}
				}
			}

			return hashTable;
		}
	}
}

/*
 * Before users are deleted, checks whether any of them still own rows in ASM_A1 with ASM_A1_70
 * equal to '0', and reports the outcome as an MsResult code and message rather than by throwing.
 */
using System;
using System.Data;
using System.Globalization;
using Callemex.Utils;
using Callemex.Message;
using Callemex.Interface;

namespace Callemex.Asm
{
    public class CheckUser : IUserMgt
    {
        #region IUserMgt 成员
        /// <summary>
        /// 删除用户前验证该用户是否有资产
        /// </summary>
        /// <param name="userIds"></param>
        /// <returns></returns>
        public Callemex.Message.MsResult CheckDeleteUser(string userIds)
        {
            MsResult result = new MsResult();
            try
            {
                // ToIdList rewrites userIds as plain integers before they are joined into the IN
                // list, so a bad list throws and is handled by the catch below.
                string strSql2 = " SELECT * FROM ASM_A1 WHERE ASM_A1_70='0' AND ASM_A1_110 IN ("+ToIdList(userIds)+")" ;
                DataTable dt2 =
                    DataAccessor.ExecuteDataSet(strSql2).Tables[0];
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    result.resultNum = "-5";
                    result.resultMsg = "请先删除此人员名下的资产！";
                    return result;
                }
                result.resultNum = "5";
                result.resultMsg = "可以删除！";
            }
            catch (Exception exp)
            {
                // Any failure, including a malformed or null userIds, comes back as -990 with the
                // exception message.
                result.resultNum = "-990";
                result.resultMsg = exp.Message;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Splits on commas, trims and parses each part as a long, then rejoins the canonical
        /// forms; for example " 12, 007" becomes "12,7", while an empty part such as in "3,,4"
        /// throws ArgumentException.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int k = 0; k < parts.Length; k++)
            {
                long id;
                if (!long.TryParse(parts[k].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    throw new ArgumentException("Invalid id list.", "ids");
                }
                parts[k] = id.ToString(CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }

    }
}

/*
 * Turns raw reader reads stored in RFID_A2 into movement records in RFID_A1, and answers queries
 * over both tables. GetTagData drives the work. It reads a time threshold and a mode from bas_a1
 * and loads RFID_R1 into the static hashtable ht. In mode "1" it collapses repeated reads per door
 * and asset and writes each kept read at once. In any other mode it walks each asset's reads in
 * time order, pairs consecutive reads at different doors, and queues insert and flag statements
 * that run as one batch. Every consumed RFID_A2 row gets RFID_A2_70 = 1, so later calls skip it,
 * and ht is valid only between GetRFIDData filling it and the Clear at the end of GetTagData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Callemex.Utils;
namespace Callemex.Asm
{
    /// <summary>
    /// Implements IRFID by building SQL text and running it through the Callemex.Utils.DataAccessor
    /// helpers ExecuteDataSet, ExecuteScalar, ExecuteReader and ExecuteNonQuery. Instances have no
    /// fields of their own; the only state is the static ht below, shared by every instance.
    /// </summary>
    public class RFIDSQL: IRFID
    {
        /// <summary>
        /// Returns RFID_A1 movement records with names resolved, newest first by RFID_A1_20.
        /// msQuery.queryText is the whole filter and is appended after "where" as given. Before
        /// that, four $$...$$ tokens are replaced by table-qualified columns, so "$$assetCode$$ =
        /// 'X'" becomes "A.asm_a1_20 = 'X'". The caller must pass a complete condition. Exceptions
        /// are rethrown unchanged.
        /// </summary>
        public DataSet GetRFIDData(Callemex.Message.MsQuery msQuery)
        {
            DataSet ds = new DataSet();
            try
            {
                string queryText = msQuery.queryText;
                if (!string.IsNullOrEmpty(queryText))
                {
                    // The replacement targets use the aliases declared in the FROM clause below (A
                    // for ASM_A1, B for RFID_A1), so renaming an alias there means changing these
                    // strings too.
                    queryText = queryText.Replace("$$assetCode$$", "A.asm_a1_20");
                    queryText = queryText.Replace("$$TodoorNumber$$", "B.RFID_A1_30");
                    queryText = queryText.Replace("$$drawDt$$", "B.RFID_A1_20");
                    queryText = queryText.Replace("$$IOStatus$$", "B.RFID_A1_60");
                }
                StringBuilder strSql = new StringBuilder();
                // The column aliases (RFIDId, IODateTime, DoorName and the rest) are the names
                // callers read from the returned table. RFID_A1_80 has no alias and keeps its
                // column name.
                strSql.Append(" select B.RFID_A1_10 as RFIDId,B.RFID_A1_20 as IODateTime,C.BAS_A1_40 as DoorName,");
                strSql.Append(" D.BAS_A1_40 as IOTypeName,A.ASM_A1_20 as assetCode,A.ASM_A1_50 as assetName,");
                strSql.Append(" E.SYS_A2_20 as DeptName,F.SYS_A1_40 as UserName,G.BAS_A1_40 as TypeStatus,");
                strSql.Append(" B.RFID_A1_70 as TXSort,B.RFID_A1_80 from RFID_A1 B ");
                // All joins are left joins, so every RFID_A1 row is returned even when its asset
                // or a code has no match, and the unmatched names come back as DBNull. Department
                // and user are reached through the asset row, so they are null whenever the asset
                // is.
                strSql.Append(" left join ASM_A1 A on A.ASM_A1_10=B.RFID_A1_50");
                // BAS_A1 is joined three times on BAS_A1_30, resolving the door code (RFID_A1_30),
                // the type code (RFID_A1_40) and the status code (RFID_A1_60) to their BAS_A1_40
                // texts under the aliases C, D and G.
                strSql.Append(" left join BAS_A1 C on C.BAS_A1_30=B.RFID_A1_30");
                strSql.Append(" left join BAS_A1 D on D.BAS_A1_30=B.RFID_A1_40");
                strSql.Append(" left join BAS_A1 G on G.BAS_A1_30=B.RFID_A1_60");
                strSql.Append(" left join SYS_A2 E on E.SYS_A2_10=A.ASM_A1_100");
                strSql.Append(" left join SYS_A1 F on F.SYS_A1_10=A.ASM_A1_110");
                strSql.Append(" where ").Append(queryText);
                strSql.Append(" order by B.RFID_A1_20 desc");
                ds = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
                strSql.Remove(0, strSql.ToString().Length);
            }
            catch (Exception)
            {
                throw;
            }
            return ds;
        }
        /// <summary>
        /// Maps each RFID_R1_20 value to an MsRFIDRel holding that RFID_R1 row. GetRFIDData fills
        /// it at the start of GetTagData and GetTagData clears it at the end, so lookups are
        /// meaningful only between those points. GetRFIDData uses Add, so a key that is already
        /// present throws there.
        /// </summary>
        private static Hashtable ht = new Hashtable();
        /// <summary>
        /// Processes all unflagged RFID_A2 reads (RFID_A2_70 is 0 or null) into RFID_A1 records and
        /// marks them with RFID_A2_70 = 1. The value from GetRFIDMode picks the algorithm: "1"
        /// collapses repeats per door and asset, and anything else, including an empty string,
        /// pairs reads at different doors per asset. The result is a one-item list holding
        /// "sucess!" or "error!" from the final ExecuteNonQuery. Any exception inside the try is
        /// swallowed, and the list is then empty.
        /// </summary>
        public List<string> GetTagData()
        {
            List<string> lstResult = new List<string>();
            List<string> lstCmdText = new List<string>();
            StringBuilder strSql = new StringBuilder();
            DataTable dtRFIDRel = new DataTable();
            // This is the threshold in seconds for every GetMinute comparison below. It is 0 when
            // the setting is absent or not numeric, so that only reads with identical timestamps
            // count as close.
            double dblRFIDDistinctTime = GetDicDelayMiute();
            // Called for its side effect of filling ht, and must run before either loop looks
            // anything up. Both helpers catch their own errors, so these calls outside the try do
            // not throw.
            DataTable dtRFIDData = GetRFIDData();
            DataTable dtTemp = new DataTable();
            DataSet dsResult = new DataSet();
            int i = 0;
            try
            {
                string strRFIDMode = GetRFIDMode();
                // Mode "1" branch: consecutive reads of one asset at one door within the threshold
                // count as a single event. Kept reads are inserted at once, and every read, kept
                // or not, is flagged.
                if (strRFIDMode == "1")
                {
                    strSql.Remove(0, strSql.ToString().Length);
                    // The inner join with ASM_A1 (ASM_A1_70 = 0) limits the rows to reads whose
                    // asset code matches an active asset; other reads are never selected here and
                    // stay unflagged. The left join to RFID_R1 on the reader id adds door
                    // (RFID_R1_40) and type (RFID_R1_30), which are null for unknown readers. The
                    // ordering groups rows by door, then asset, then read time.
                    strSql.Append(" select RFID_A2_10, B.ASM_A1_10,RFID_A2_20,A.RFID_R1_40,A.RFID_R1_30,RFID_A2_30,RFID_A2_40,RFID_A2_50, RFID_A2_60, RFID_A2_70,RFID_A2_80,RFID_A2_90,RFID_A2_100,RFID_A2_110,RFID_A2_120,RFID_A2_130 from RFID_A2 LEFT JOIN RFID_R1 A ON A.RFID_R1_20=RFID_A2_40 INNER JOIN ASM_A1 B ON B.ASM_A1_20=RFID_A2_20 where ASM_A1_70=0 and (RFID_A2_70=0 or RFID_A2_70 is null) order by A.RFID_R1_40 asc,RFID_A2_20 asc,RFID_A2_50 asc");
                    dsResult = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
                    DataTable dtSelect = dsResult.Tables[0]; ;
                    int iCount = dtSelect.Rows.Count;
                    // Clone copies only the columns, so dtTemp has the same schema and can take
                    // each row's ItemArray.
                    dtTemp = dtSelect.Clone();
                    // Seeds the reference asset, door and time from row 0. If the query returns no
                    // rows, this indexing throws, the outer catch swallows it, and an empty list
                    // is returned with nothing written.
                    string strAssetCode = dtSelect.Rows[0]["RFID_A2_20"].ToString();
                    string strDoor = dtSelect.Rows[0]["RFID_R1_40"].ToString();
                    string strdDateTime = dtSelect.Rows[0]["RFID_A2_50"].ToString();
                    // Each row is compared with the last kept row, not with its immediate
                    // predecessor. The first row is added by the Count check, then compared with
                    // itself (0 seconds), so it is flagged without being added again. Example with
                    // a threshold of 60 and one asset read at one door at 0s, 30s and 70s: 0s is
                    // kept; 30s is 30 seconds after it, within 60, so it is only flagged; 70s is
                    // 70 seconds after the kept 0s read, so it is kept and becomes the new
                    // reference.
                    foreach (DataRow dr in dtSelect.Rows)
                    {
                        if (dtTemp.Rows.Count == 0)
                        {
                            dtTemp.Rows.Add(dr.ItemArray);
                        }
                        // Seconds from the last kept read to this one. Within a door and asset
                        // group the rows are in time order, so this value is not negative.
                        double dblTime = GetMinute(strdDateTime, dr["RFID_A2_50"].ToString());
                        if (dr["RFID_A2_20"].ToString().Equals(strAssetCode))
                        {
                            if (dr["RFID_R1_40"].ToString().Equals(strDoor))
                            {
                                if (dblTime <= dblRFIDDistinctTime)
                                {
                                    // A read that repeats the reference read is marked as
                                    // processed and skipped, so it never reaches RFID_A1.
                                    UpdateOperateFlag(ref lstCmdText, dr["RFID_A2_10"].ToString());
                                    continue;
                                }
                            }
                        }
                        // A different asset, a different door, or a gap above the threshold makes
                        // this row the new reference and keeps it.
                        strAssetCode = dr["RFID_A2_20"].ToString();
                        strDoor = dr["RFID_R1_40"].ToString();
                        strdDateTime = dr["RFID_A2_50"].ToString();
                        dtTemp.Rows.Add(dr.ItemArray);
                        UpdateOperateFlag(ref lstCmdText, dr["RFID_A2_10"].ToString());
                    }
                    // Each kept row gets its code from ValidateIsNormal and is written immediately
                    // by InSertRightOrder, one statement per row. Only the flag updates wait for
                    // the batch below. Rows are handled in door, asset, time order, and each
                    // insert is visible to the ValidateIsNormal lookup for the next row of the
                    // same door and asset.
                    for (int m = 0; m < dtTemp.Rows.Count; m++)
                    {
                        string strIOtype = ValidateIsNormal(dtTemp.Rows[m]["ASM_A1_10"].ToString(), dtTemp.Rows[m]["RFID_R1_40"].ToString(), dtTemp.Rows[m]["RFID_R1_30"].ToString());
                        InSertRightOrder(dtTemp.Rows[m], strIOtype);
                    }
                    // Runs all the queued flag updates in one call. A positive return gives
                    // "sucess!".
                    int iIndex = Callemex.Utils.DataAccessor.ExecuteNonQuery(lstCmdText);
                    lstCmdText.Clear();
                    if (iIndex > 0)
                    {
                        lstResult.Add("sucess!");
                    }
                    else
                    {
                        lstResult.Add("error!");
                    }
                }
                else
                {
                    //获取符合召回机制的数据记录
                    strSql.Remove(0, strSql.ToString().Length);
                    // No join here, so reads for unknown assets are included and later get asset
                    // id "0" from GetAssetIdByassetCode. Ordering by asset code, then time, puts
                    // each asset's reads next to each other in time order, which the walk below
                    // depends on.
                    strSql.Append(" select RFID_A2_10,RFID_A2_20,RFID_A2_30,RFID_A2_40,RFID_A2_50, RFID_A2_60, RFID_A2_70,RFID_A2_80,RFID_A2_90,RFID_A2_100,RFID_A2_110,RFID_A2_120,RFID_A2_130 from RFID_A2 where RFID_A2_70=0 or RFID_A2_70 is null order by RFID_A2_20 asc, RFID_A2_50 asc");
                    dsResult = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
                    int iCount = dsResult.Tables[0].Rows.Count;
                    // Each step consumes one, two or three rows. Each step queues one RFID_A1
                    // insert built from row i and one update that flags exactly the rows consumed.
                    // It takes two rows when row i+1 has the same asset and a different door, ht
                    // has the key "door-door", and the gap is within the threshold. It takes three
                    // when, in addition, row i+2 has the same asset, ht has "door-door-door", and
                    // the second gap is within the threshold. Otherwise it takes one.
                    while (i < iCount)
                    {
                        // When only one row is left, the loop stops without touching it. That
                        // latest read stays unflagged and is looked at again on the next call,
                        // possibly paired with newer reads. With zero or one unflagged rows, no
                        // command is queued.
                        if ((iCount - i) >= 2)
                        {
                            string strCurrAssetCode = dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString();
                            string strNextAssetCode = dsResult.Tables[0].Rows[i + 1]["RFID_A2_20"].ToString();
                            string strCurrDoor = dsResult.Tables[0].Rows[i]["RFID_A2_40"].ToString();
                            string strNextDoor = dsResult.Tables[0].Rows[i + 1]["RFID_A2_40"].ToString();
                            // Comparisons use the raw RFID_A2_20 and RFID_A2_40 text, so codes
                            // that differ only in case or spacing count as different.
                            if (strCurrAssetCode == strNextAssetCode)
                            {
                                if (strCurrDoor != strNextDoor)//两个门为进/出门
                                {
                                    // ht is keyed by RFID_R1_20 values, so this pair key, and the
                                    // triple key below, are found only when some RFID_R1 row
                                    // stores the joined text as its RFID_R1_20. Example: reads at
                                    // doors "D1" then "D2" give the key "D1-D2".
                                    string strK = strCurrDoor + "-" + strNextDoor;
                                    if (ht.Contains(strK))
                                    {
                                        double dblMinute = GetMinute(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString(), dsResult.Tables[0].Rows[i + 1]["RFID_A2_50"].ToString());
                                        // Example with a threshold of 30: asset X is read at D1 at
                                        // 10:00:00 and at D2 at 10:00:20, and the next row is
                                        // asset Y. The gap of 20 is within 30, and three rows
                                        // remain, but row i+2 is Y. The pair branch therefore
                                        // inserts one record from ht["D1-D2"], flags both ids, and
                                        // moves i forward by 2.
                                        if (dblMinute <= dblRFIDDistinctTime)
                                        {
                                            // A third row is considered only when it exists; with
                                            // exactly two rows left the pair is recorded directly.
                                            if ((iCount - i) >= 3)
                                            {
                                                string strTempAssetCode = dsResult.Tables[0].Rows[i + 2]["RFID_A2_20"].ToString();
                                                if (strCurrAssetCode == strTempAssetCode)
                                                {
                                                    string strTempDoor = dsResult.Tables[0].Rows[i + 2]["RFID_A2_40"].ToString();
                                                    // The triple key extends the pair key with the third
                                                    // door, for example "D1-D2-D1".
                                                    string strCurrK = strK + "-" + strTempDoor;
                                                    if (ht.Contains(strCurrK))
                                                    {
                                                        double dblTempMinute = GetMinute(dsResult.Tables[0].Rows[i + 1]["RFID_A2_50"].ToString(), dsResult.Tables[0].Rows[i + 2]["RFID_A2_50"].ToString());
                                                        if (dblTempMinute <= dblRFIDDistinctTime)
                                                        {
                                                            // Triple step: the record takes door, type and
                                                            // RFID_A1_70 from the ht entry for the triple key.
                                                            // Its id, time and RFID_A1_80 to RFID_A1_130 values
                                                            // come from row i. All three RFID_A2 ids are
                                                            // flagged.
                                                            MsRFIDRel item = (MsRFIDRel)ht[strCurrK];
                                                            //insert into RFID_A1
                                                            strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                                            strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                                            strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                                            strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                                            strSql.Append("'").Append(item.str40).Append("',");
                                                            strSql.Append("'").Append(item.str30).Append("',");
                                                            // One query per record. The result is "0" when the
                                                            // code has no active asset or the lookup fails, so
                                                            // the unquoted value is always present.
                                                            string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                                            strSql.Append(strAssetId).Append(",");
                                                            // Records built from two or three reads carry
                                                            // '143001' in RFID_A1_60. Single-read records
                                                            // further down carry '143002'.
                                                            strSql.Append("'143001',");
                                                            strSql.Append("'").Append(item.str20).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                                            lstCmdText.Add(strSql.ToString());
                                                            // strSql is reused for every statement, so it is
                                                            // emptied once each statement has been copied into
                                                            // lstCmdText. Without this the next statement would
                                                            // start with the previous one's text.
                                                            strSql.Remove(0, strSql.ToString().Length);
                                                            //update RFID_A2
                                                            string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString() + "," + dsResult.Tables[0].Rows[i + 1]["RFID_A2_10"].ToString() + "," + dsResult.Tables[0].Rows[i + 2]["RFID_A2_10"].ToString();
                                                            // The consumed ids are spliced as a comma list into
                                                            // IN (...). They are unquoted, matching how
                                                            // RFID_A2_10 is written in the insert.
                                                            strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                                            lstCmdText.Add(strSql.ToString());
                                                            strSql.Remove(0, strSql.ToString().Length);
                                                            // Moving past all three rows means the next step
                                                            // starts at the first read not yet consumed.
                                                            i = i + 3;
                                                        }
                                                        else
                                                        {
                                                            // The triple key exists but the second gap is over
                                                            // the threshold, so a pair record is made from rows
                                                            // i and i+1. Row i+2 is left for the next step,
                                                            // where it may start its own pair.
                                                            MsRFIDRel item = (MsRFIDRel)ht[strK];
                                                            //insert into RFID_A1
                                                            strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                                            strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                                            strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                                            strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                                            strSql.Append("'").Append(item.str40).Append("',");
                                                            strSql.Append("'").Append(item.str30).Append("',");
                                                            string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                                            strSql.Append(strAssetId).Append(",");
                                                            strSql.Append("'143001',");
                                                            strSql.Append("'").Append(item.str20).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                                            lstCmdText.Add(strSql.ToString());
                                                            strSql.Remove(0, strSql.ToString().Length);
                                                            //update RFID_A2
                                                            string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString() + "," + dsResult.Tables[0].Rows[i + 1]["RFID_A2_10"].ToString();
                                                            strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                                            lstCmdText.Add(strSql.ToString());
                                                            strSql.Remove(0, strSql.ToString().Length);
                                                            i = i + 2;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // The triple key is not in ht, so the same pair
                                                        // record is made and row i+2 is left for the next
                                                        // step.
                                                        MsRFIDRel item = (MsRFIDRel)ht[strK];
                                                        //insert into RFID_A1
                                                        strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                                        strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                                        strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                                        strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                                        strSql.Append("'").Append(item.str40).Append("',");
                                                        strSql.Append("'").Append(item.str30).Append("',");
                                                        string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                                        strSql.Append(strAssetId).Append(",");
                                                        strSql.Append("'143001',");
                                                        strSql.Append("'").Append(item.str20).Append("',");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                                        lstCmdText.Add(strSql.ToString());
                                                        strSql.Remove(0, strSql.ToString().Length);
                                                        //update RFID_A2
                                                        string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString() + "," + dsResult.Tables[0].Rows[i + 1]["RFID_A2_10"].ToString();
                                                        strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                                        lstCmdText.Add(strSql.ToString());
                                                        strSql.Remove(0, strSql.ToString().Length);
                                                        i = i + 2;
                                                    }
                                                }
                                                else
                                                {
                                                    // Row i+2 belongs to another asset, so a pair record
                                                    // is made from rows i and i+1.
                                                    MsRFIDRel item = (MsRFIDRel)ht[strK];
                                                    //insert into RFID_A1
                                                    strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                                    strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                                    strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                                    strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                                    strSql.Append("'").Append(item.str40).Append("',");
                                                    strSql.Append("'").Append(item.str30).Append("',");
                                                    string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                                    strSql.Append(strAssetId).Append(",");
                                                    strSql.Append("'143001',");
                                                    strSql.Append("'").Append(item.str20).Append("',");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                                    lstCmdText.Add(strSql.ToString());
                                                    strSql.Remove(0, strSql.ToString().Length);
                                                    //update RFID_A2
                                                    string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString() + "," + dsResult.Tables[0].Rows[i + 1]["RFID_A2_10"].ToString();
                                                    strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                                    lstCmdText.Add(strSql.ToString());
                                                    strSql.Remove(0, strSql.ToString().Length);
                                                    i = i + 2;
                                                }
                                            }
                                            else
                                            {
                                                // Exactly two rows remain, so a pair record is made
                                                // and the last row is consumed with it.
                                                MsRFIDRel item = (MsRFIDRel)ht[strK];
                                                //insert into RFID_A1
                                                strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                                strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                                strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                                strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                                strSql.Append("'").Append(item.str40).Append("',");
                                                strSql.Append("'").Append(item.str30).Append("',");
                                                string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                                strSql.Append(strAssetId).Append(",");
                                                strSql.Append("'143001',");
                                                strSql.Append("'").Append(item.str20).Append("',");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                                lstCmdText.Add(strSql.ToString());
                                                strSql.Remove(0, strSql.ToString().Length);
                                                //update RFID_A2
                                                string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString() + "," + dsResult.Tables[0].Rows[i + 1]["RFID_A2_10"].ToString();
                                                strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                                lstCmdText.Add(strSql.ToString());
                                                strSql.Remove(0, strSql.ToString().Length);
                                                i = i + 2;
                                            }
                                        }
                                        else
                                        {
                                            // The pair key exists but the reads are farther apart
                                            // than the threshold, so row i alone becomes a record,
                                            // looked up in ht by its own reader id. If that id is
                                            // not a key, the cast yields null and item.str40
                                            // throws. The outer catch then returns an empty list
                                            // without running any queued command.
                                            MsRFIDRel item = (MsRFIDRel)ht[strCurrDoor];
                                            //insert into RFID_A1
                                            strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                            strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                            strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                            strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                            strSql.Append("'").Append(item.str40).Append("',");
                                            strSql.Append("'").Append(item.str30).Append("',");
                                            string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                            strSql.Append(strAssetId).Append(",");
                                            // Single-read records are the only ones written with
                                            // '143002'.
                                            strSql.Append("'143002',");
                                            strSql.Append("'").Append(item.str20).Append("',");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                            strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                            lstCmdText.Add(strSql.ToString());
                                            strSql.Remove(0, strSql.ToString().Length);
                                            //update RFID_A2
                                            string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString();
                                            strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                            lstCmdText.Add(strSql.ToString());
                                            strSql.Remove(0, strSql.ToString().Length);
                                            i++;
                                        }
                                    }
                                    else
                                    {
                                        // There is no ht entry for this door pair, so row i
                                        // becomes a single record and row i+1 is examined next.
                                        MsRFIDRel item = (MsRFIDRel)ht[strCurrDoor];
                                        //insert into RFID_A1
                                        strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                        strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                        strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                        strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                        strSql.Append("'").Append(item.str40).Append("',");
                                        strSql.Append("'").Append(item.str30).Append("',");
                                        string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                        strSql.Append(strAssetId).Append(",");
                                        strSql.Append("'143002',");
                                        strSql.Append("'").Append(item.str20).Append("',");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                        strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                        lstCmdText.Add(strSql.ToString());
                                        strSql.Remove(0, strSql.ToString().Length);
                                        //update RFID_A2
                                        string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString();
                                        strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                        lstCmdText.Add(strSql.ToString());
                                        strSql.Remove(0, strSql.ToString().Length);
                                        i++;
                                    }
                                }
                                else
                                {
                                    // The same asset was read twice at one door, so row i becomes
                                    // a single record. Row i+1 is examined in the next step and
                                    // may pair with row i+2.
                                    MsRFIDRel item = (MsRFIDRel)ht[strCurrDoor];
                                    //insert into RFID_A1
                                    strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                    strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                    strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                    strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                    strSql.Append("'").Append(item.str40).Append("',");
                                    strSql.Append("'").Append(item.str30).Append("',");
                                    string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                    strSql.Append(strAssetId).Append(",");
                                    strSql.Append("'143002',");
                                    strSql.Append("'").Append(item.str20).Append("',");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                    strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                    lstCmdText.Add(strSql.ToString());
                                    strSql.Remove(0, strSql.ToString().Length);
                                    //update RFID_A2
                                    string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString();
                                    strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                    lstCmdText.Add(strSql.ToString());
                                    strSql.Remove(0, strSql.ToString().Length);
                                    i++;
                                }
                            }
                            else
                            {
                                // The next row is another asset, so row i becomes a single record
                                // and the walk moves on to that asset's reads.
                                MsRFIDRel item = (MsRFIDRel)ht[strCurrDoor];
                                //insert into RFID_A1
                                strSql.Append(" insert into RFID_A1 (RFID_A1_10,RFID_A1_20,RFID_A1_30,RFID_A1_40,");
                                strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70,RFID_A1_80,RFID_A1_90,RFID_A1_100,");
                                strSql.Append(" RFID_A1_110,RFID_A1_120,RFID_A1_130 ) values (");
                                strSql.Append(dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString()).Append(",");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_50"].ToString()).Append("',");
                                strSql.Append("'").Append(item.str40).Append("',");
                                strSql.Append("'").Append(item.str30).Append("',");
                                string strAssetId = GetAssetIdByassetCode(dsResult.Tables[0].Rows[i]["RFID_A2_20"].ToString());
                                strSql.Append(strAssetId).Append(",");
                                strSql.Append("'143002',");
                                strSql.Append("'").Append(item.str20).Append("',");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_80"].ToString()).Append("',");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_90"].ToString()).Append("',");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_100"].ToString()).Append("',");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_110"].ToString()).Append("',");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_120"].ToString()).Append("',");
                                strSql.Append("'").Append(dsResult.Tables[0].Rows[i]["RFID_A2_130"].ToString()).Append("' )");
                                lstCmdText.Add(strSql.ToString());
                                strSql.Remove(0, strSql.ToString().Length);
                                //update RFID_A2
                                string strRFIDA2Id = dsResult.Tables[0].Rows[i]["RFID_A2_10"].ToString();
                                strSql.Append("update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + strRFIDA2Id + ")");
                                lstCmdText.Add(strSql.ToString());
                                strSql.Remove(0, strSql.ToString().Length);
                                i++;
                            }
                        }
                        else
                        {
                            //只有一条
                            break;
                        }
                    }
                    // All statements queued in the walk run in this one call, and its return value
                    // decides the status text. When the walk ran into an exception, this line is
                    // never reached and nothing queued runs.
                    int iIndex = Callemex.Utils.DataAccessor.ExecuteNonQuery(lstCmdText);
                    if (iIndex > 0)
                    {
                        lstResult.Add("sucess!");
                    }
                    else
                    {
                        lstResult.Add("error!");
                    }
                }
            }
            catch
            {
                
            }
            // Runs after the catch as well, so ht is emptied whether or not processing succeeded,
            // and the next call reloads it from RFID_R1.
            ht.Clear();
            return lstResult;
        }
        /// <summary>
        /// 更新RFID_A2是否合并抓取标志位 RFID_A2_70
        /// </summary>
        private void UpdateOperateFlag(ref List<string> lstCmdText, string orderId)
        {
            // Only queues the statement; it runs in GetTagData's batch ExecuteNonQuery. orderId
            // goes inside IN (...) as given, so either a single id or a comma list works.
            string strCmdText = "update RFID_A2 set RFID_A2_70=1 where RFID_A2_10 in (" + orderId + ")";
            lstCmdText.Add(strCmdText);
        }
        /// <summary>
        /// Chooses the RFID_A1_60 code in mode "1". It reads the latest RFID_A1_40 recorded for
        /// this door and asset, ordered by RFID_A1_20 descending. It returns "143002" when that
        /// value equals strIOtype, the current read's type, and otherwise "143001". With no earlier
        /// record, or an empty value, the result is "143001". Example: last recorded type T with
        /// current type T gives "143002", and last T with current U gives "143001". The parameter
        /// strIOtype and the result strIOType differ only by case.
        /// </summary>
        private string ValidateIsNormal(string assetId, string doorCode,string strIOtype)
        {
            string strIOType = string.Empty;
            string strCmdText = "SELECT TOP 1 RFID_A1_40 FROM RFID_A1 A1  WHERE RFID_A1_30='" + (doorCode ?? "").Replace("'", "''") + "' and RFID_A1_50=" + assetId + " ORDER BY RFID_A1_20 DESC";
            object objResult = Callemex.Utils.DataAccessor.ExecuteScalar(strCmdText);
            if (objResult != null && objResult.ToString()!= "")
            {
                string strValue = objResult.ToString();
                if (string.IsNullOrEmpty(strValue))
                {
                    strIOType = "143001";
                }
                else
                {
                    if (strIOtype.Equals(strValue))
                    {
                        strIOType = "143002";
                    }
                    else
                    {
                        strIOType = "143001";
                    }
                }
            }
            else
            {
                strIOType = "143001";
            }
            return strIOType;
        }
        /// <summary>
        /// 写入出入记录,调用之前已进行是否相一致验证
        /// </summary>
        private string InSertRightOrder(DataRow dr, string strState)
        {
            // Writes one RFID_A1 row immediately rather than queuing it. The values are the read
            // time, the door (RFID_R1_40), the reader type (RFID_R1_30), the asset id, the code
            // from ValidateIsNormal, and the reader id RFID_A2_40 in RFID_A1_70. RFID_A1_10 and
            // the columns from RFID_A1_80 on are not given values. The return is one of two fixed
            // strings, chosen by whether any row was affected.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" insert into RFID_A1 (RFID_A1_20,RFID_A1_30,RFID_A1_40,");
            strSql.Append(" RFID_A1_50,RFID_A1_60,RFID_A1_70 )");
            strSql.Append(" values (");
            strSql.Append("'").Append(dr["RFID_A2_50"].ToString()).Append("',");
            strSql.Append("'").Append(dr["RFID_R1_40"].ToString()).Append("',");
            strSql.Append("'").Append(dr["RFID_R1_30"].ToString()).Append("',");
            // An empty ASM_A1_10 is written as 0, so the unquoted value in the statement is still
            // a number.
            if (!string.IsNullOrEmpty(dr["ASM_A1_10"].ToString()))
            {
                strSql.Append(dr["ASM_A1_10"]).Append(",");
            }
            else
            {
                strSql.Append("0").Append(",");
            }
            strSql.Append("'").Append(strState).Append("',");
            strSql.Append("'").Append(dr["RFID_A2_40"]).Append("')");
            int iIndex = Callemex.Utils.DataAccessor.ExecuteNonQuery(strSql.ToString());
            if (iIndex > 0)
            {
                return "成功";
            }
            else
            {
                return "失败";
            }
        }
        /// <summary>
        /// Returns the RFID_R1_20 values of every reader at a door as a comma list, optionally
        /// narrowed to one RFID_R1_30 type. Example: rows "R1" and "R2" build "R1,R2," and the
        /// trailing comma is cut, giving "R1,R2". No rows give an empty string. Query errors are
        /// rethrown.
        /// </summary>
        private string GetMastbyDoorCode(string door, string IOType)
        {
            string strRFIDId = string.Empty;
            string strCmdText = "select RFID_R1_20 as rfid from RFID_R1 where RFID_R1_40='" + (door ?? "").Replace("'", "''") + "'";
            if (!string.IsNullOrEmpty(IOType))
            {
                strCmdText = strCmdText + "  and RFID_R1_30='" + IOType.Replace("'", "''") + "'";
            }
            try
            {
                using (IDataReader rd = Callemex.Utils.DataAccessor.ExecuteReader(strCmdText))
                {
                    while (rd.Read())
                    {
                        strRFIDId = strRFIDId + rd["rfid"].ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(strRFIDId))
                    {
                        strRFIDId = strRFIDId.Substring(0, strRFIDId.Length - 1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strRFIDId;
        }
        /// <summary>
        /// Returns date2 minus date1 in seconds (TotalSeconds), and every threshold comparison in
        /// GetTagData uses it that way. Example: from 10:00:00 to 10:01:30 gives 90. If either
        /// string fails Convert.ToDateTime, the result is 0, which counts as within any
        /// non-negative threshold.
        /// </summary>
        private double GetMinute(string date1, string date2)
        {
            double Minute = 0;
            try
            {
                TimeSpan ts = Convert.ToDateTime(date2) - Convert.ToDateTime(date1);
                Minute = ts.TotalSeconds;
            }
            catch (Exception)
            {
                
            }
            return Minute;
        }
        /// <summary>
        ///返回同一件设备IO相衔接的时间间隔
        /// </summary>
        private double GetDicDelayMiute()
        {
            // Reads bas_a1_50 for a fixed bas_a1_30 code and parses it as a double. A null or
            // empty result, a value that does not parse, or a query error all give 0.
            double dblTemp = 0;
            try
            {
                string strSql = "select bas_a1_50 from bas_a1 where bas_a1_30='040110'";
                object objValue = Callemex.Utils.DataAccessor.ExecuteScalar(strSql);
                if (objValue != null && objValue.ToString()!="")
                {
                    dblTemp = Convert.ToDouble(objValue.ToString());
                }
            }
            catch (Exception)
            {
                
            }
            return dblTemp;
        }
        /// <summary>
        /// Loads every RFID_R1 row into ht, keyed by RFID_R1_20, and returns the table. If two rows
        /// share an RFID_R1_20, Add throws on the second one. The catch then stops loading, ht
        /// keeps the entries added so far, and an empty table is returned because dt is assigned
        /// only after the loop.
        /// </summary>
        private DataTable GetRFIDData()
        {
            DataTable dt = new DataTable();
            try
            {
                string strSql = "select RFID_R1_10,RFID_R1_20,RFID_R1_30,RFID_R1_40,RFID_R1_50 from RFID_R1";
                DataSet ds = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql);
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    MsRFIDRel entity = new MsRFIDRel();
                    entity.str10 = ds.Tables[0].Rows[i]["RFID_R1_10"].ToString();
                    entity.str20 = ds.Tables[0].Rows[i]["RFID_R1_20"].ToString();
                    entity.str30 = ds.Tables[0].Rows[i]["RFID_R1_30"].ToString();
                    entity.str40 = ds.Tables[0].Rows[i]["RFID_R1_40"].ToString();
                    entity.str50 = ds.Tables[0].Rows[i]["RFID_R1_50"].ToString();
                    ht.Add(entity.str20, entity);
                }
                dt = ds.Tables[0];
            }
            catch (Exception)
            {
                
            }
            return dt;
        }
        /// <summary>
        /// Finds ASM_A1_10 for an asset code among rows with asm_a1_70 = 0. It returns the text "0"
        /// when the result is null or empty or the query fails, so the value can always be placed
        /// unquoted in an insert.
        /// </summary>
        private string GetAssetIdByassetCode(string assetCode)
        {
            string strAssetId = "0";
            try
            {
                string strSql = "select asm_a1_10 from asm_a1 where asm_a1_20='" + (assetCode ?? "").Replace("'", "''") + "' and asm_a1_70=0";
                object objResult = Callemex.Utils.DataAccessor.ExecuteScalar(strSql);
                if (objResult != null && objResult.ToString() != "")
                {
                    strAssetId = objResult.ToString();
                }
            }
            catch (Exception)
            {
                strAssetId = "0";
            }
            return strAssetId;
        }
        /// <summary>
        /// Returns the raw reads for one asset that have already been processed (RFID_A2_70 = 1),
        /// with the asset name, ordered by read time. The condition on A.asm_a1_70 in the where
        /// clause drops reads without a matching asset even though the join is a left join. Any
        /// error gives an empty DataSet.
        /// </summary>
        public DataSet GetDetailRFIDData(string assetCode)
        {
            DataSet ds = new DataSet();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select RFID_A2_10 as RS700M1Id,RFID_A2_20 as assetcode,A.asm_a1_50 as assetName,");
                strSql.Append(" RFID_A2_30 as RSSI,RFID_A2_40 as RS700M1TX,RFID_A2_50 as RSDateTime,RFID_A2_60 as RSCount ");
                strSql.Append(" from RFID_A2 left join asm_a1 A on A.asm_A1_20=RFID_A2_20");
                strSql.Append(" where RFID_A2_20='" + (assetCode ?? "").Replace("'", "''") + "' and RFID_A2_70=1 and A.asm_a1_70=0 ");
                strSql.Append(" order by RFID_A2_50,RFID_A2_20 ");
                ds = Callemex.Utils.DataAccessor.ExecuteDataSet(strSql.ToString());
            }
            catch (Exception)
            {

            }
            return ds;
        }
        /// <summary>
        /// Reads the mode setting from bas_a1 for a fixed code and returns an empty string when the
        /// result is null or empty. Unlike GetDicDelayMiute it does not catch errors. In GetTagData
        /// the call is inside the try, so a failure ends processing with an empty list.
        /// </summary>
        private string GetRFIDMode()
        {
            string strRFIDMode = string.Empty;
            string strSql = "select bas_a1_50 from bas_a1 where bas_a1_30='040015'";
            object objValue = Callemex.Utils.DataAccessor.ExecuteScalar(strSql);
            if (objValue != null && objValue.ToString() != "")
            {
                strRFIDMode = objValue.ToString();
            }
            return strRFIDMode;
        }
    }
}

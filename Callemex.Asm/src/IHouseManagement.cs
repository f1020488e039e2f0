/*
 * Declares three parallel record sets, MsHouseMessage, MsLandUse and MsHouseProperty, plus two
 * name lookups by detail id. Each set has save, list, edit-list, relation-table and delete-by-id
 * members.
 */
using System.Collections.Generic;
using System.Data;
using System.Web;
using Callemex.Asm.Message;
using Callemex.Message;

namespace Callemex.Asm
{
    public interface IHouseManagement
    {
        MsResult SaveHouseInfo(MsHouseMessage mshousemessage);

        List<MsHouseMessage> GethousemessageInfoList(MsQuery msQuery);

        /// <summary>
        /// The parameter is named flitIds in all three relation lookups, whatever record type is
        /// asked for.
        /// </summary>
        DataTable GetRelationInfoByhousemessageIds(string flitIds);

        List<MsHouseMessage> GethousemessageInforEdit(MsQuery msQuery);

        /// <summary>
        /// Only the house set uses the plain name DeleteById; land and property use DeleteLandById
        /// and DeletepropertyById.
        /// </summary>
        MsResult DeleteById(string recordId);

        MsResult SavelandInfo(MsLandUse MsLandUse);

        List<MsLandUse> GetlandInfoList(MsQuery msQuery);

        DataTable GetRelationInfoBylandIds(string flitIds);

        List<MsLandUse> GetlandInforEdit(MsQuery msQuery);

        MsResult DeleteLandById(string recordId);

        MsResult SavepropertyInfo(MsHouseProperty MsHouseProperty);

        List<MsHouseProperty> GetpropertyInfoList(MsQuery msQuery);

        DataTable GetRelationInfoBypropertyIds(string flitIds);

        List<MsHouseProperty> GetpropertyInforEdit(MsQuery msQuery);

        MsResult DeletepropertyById(string recordId);
        //获取房屋名字
        string GetHouseNameById(string bgdetailid);
        //获取土地使用权名字
        string GetLandNameById(string bgdetailid);
    }
}

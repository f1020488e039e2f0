using System.Collections.Generic;
using Callemex.Message; 
namespace Callemex.SysLogin
{
    //首页
    public interface IHomePage
    {        
        //快捷菜单操作接口：添加文件夹 or  列表
        MsResult SaveQuickFolder(MsStyleSet msStyle);
        //验证重复名称
        MsResult ValidateIsExitRepeatFolder(MsStyleSet msStyle);
        //获取左侧列表集数据
       List<MsStyleSet>GetStyleList(MsQuery msquery);
       //设置“是否隐藏”是/否
       MsResult SetVisibleStatus(string ids, string state);
       //删除文件夹
       MsResult DeleteFolder(string ids);
       //拖动更改节点关联（修改父节点）
       MsResult FolderMove(MsStyleSet msSty);
       //保存换肤信息
       MsResult SaveSkinInfo(MsStyleSet msSty);
       //获取换肤信息
       MsResult GetSkinInfo();
       //更新子菜单图片布局样式
       List<string> UpDateLayOut(MsLayOut msl);
    }
}

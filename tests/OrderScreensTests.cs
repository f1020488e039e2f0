using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Callemex.Asm.WinForm;
using Callemex.SysLogin.WinForm;
using Callemex.Utils;
using Xunit;

namespace Callemex.Tests
{
    /// <summary>Order screens of 006 (requisition, return, borrow, transfer, repair, disposal, stock-take) through the
    /// real forms, behind the licence check, on a scratch database. Uses the form helpers of ScreensTests.</summary>
    public class OrderScreensTests : ScratchDatabase
    {
        public OrderScreensTests()
        {
            HomeForm.pageParams = "operType=1&clearquery=1";
        }

        private static object Helper(string name, Type[] generic, params object[] args)
        {
            MethodInfo m = typeof(ScreensTests).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
            try { return (generic == null ? m : m.MakeGenericMethod(generic)).Invoke(null, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        private static T Get<T>(object form, string field) { return (T)Helper("Get", new[] { typeof(T) }, form, field); }

        private static T Open<T>(Func<T> create) where T : Form { return (T)Helper("Open", new[] { typeof(T) }, create, null); }

        private static List<string> Click(object form, string handler, Action<Form> onModal = null)
        {
            return (List<string>)Helper("Click", null, form, handler, null, onModal);
        }

        private static string Scalar(string sql) { return (string)Helper("Scalar", null, sql); }

        /// <summary>Adds an asset through the asset edit form and returns its id.</summary>
        private static string Asset(string code)
        {
            Helper("AddAsset", null, code, "资产" + code);
            return (string)Helper("AssetId", null, code);
        }

        /// <summary>Clicks a report button; returns the text of the preview window it opens.</summary>
        private static string Report(object form, string handler)
        {
            string text = null;
            Click(form, handler, f => text = f.Controls.Find("txtPreview", true)[0].Text);
            return text;
        }

        [Fact]
        public void RequisitionIssuesTheAssetToTheDepartmentAndPrintsTheOrder()
        {
            string id = Asset("ZC-O-01");
            using (var form = Open(() => new eam_apply_edit("", id, "1")))
            {
                Assert.Equal(new[] { "是否确认领用?", "请选择领用部门！" }, Click(form, "btnConfirm_Click"));
                Get<TextBox>(form, "hid_txtDeptId").Text = "1";
                Assert.Equal(new[] { "是否确认领用?", "保存成功！" }, Click(form, "btnConfirm_Click"));
                Assert.Contains("ZC-O-01", Report(form, "btnReport_Click"));
            }
            Assert.Equal("1", Scalar("SELECT ASM_A1_100 FROM ASM_A1 WHERE ASM_A1_10=" + id));
        }
    }
}

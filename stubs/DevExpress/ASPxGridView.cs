// Stands in for the DevExpress ASP.NET controls (ASPxGridView suite) that Callemex.Asm's web-only methods name
// (AssetSQL/AssetASE/AssetBLL.LoadASPxGridViewColumns) and the DevExpress.Web.* using lines of Callemex.Asm.
// Only the named types and called members: a grid holding a list of text columns with their captions, fields,
// widths and cell styles. No page renders it in this WinForms client.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxClasses
{
    public enum DefaultBoolean { False }
}

namespace DevExpress.Web.ASPxEditors { }
namespace DevExpress.Web.ASPxUploadControl { }
namespace DevExpress.Web.ASPxGridView.Rendering { }

namespace DevExpress.Web.ASPxGridView
{
    public class GridViewCellStyle
    {
        public HorizontalAlign HorizontalAlign { get; set; }
        public DevExpress.Web.ASPxClasses.DefaultBoolean Wrap { get; set; }
    }

    public class GridViewDataTextColumn
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public Unit Width { get; set; }
        public int VisibleIndex { get; set; }
        public bool Visible { get; set; } = true;
        public GridViewCellStyle HeaderStyle { get; } = new GridViewCellStyle();
        public GridViewCellStyle CellStyle { get; } = new GridViewCellStyle();
        public GridViewCellStyle FooterCellStyle { get; } = new GridViewCellStyle();
        public ITemplate DataItemTemplate { get; set; }
    }

    public class ASPxGridView
    {
        public List<GridViewDataTextColumn> Columns { get; } = new List<GridViewDataTextColumn>();
    }
}

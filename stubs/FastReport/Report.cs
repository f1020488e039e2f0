// Stands in for FastReport .NET's Report, DataBand, Dictionary, DataComponentBase/DataSourceBase and Utils.Res (the
// library is not available). Only the members the screens call. A report file (.frx) is read as XML: its bands
// (elements ending in "Band") hold TextObjects whose Text may name "[source.column]"; a DataBand repeats for each row
// of its DataSource (set in code or by its DataSource attribute), a DataBand inside another one takes the child rows
// of the relation between their tables; a DataBand without TextObjects prints a header of its columns and each row's
// values. A data source the file's Dictionary lists as a TableDataSource with Enabled="true" is enabled when its
// table is registered. Show() renders the bands as text lines in a plain preview window (Print
// prints them); Design() opens the file's XML in a plain editor window with the registered sources and their columns.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using FastReport.Data;

namespace FastReport
{
    public class Base
    {
        public string Name;
        internal XElement Element;
    }

    public class DataBand : Base
    {
        public DataSourceBase DataSource;
    }

    public class Dictionary
    {
        internal List<DataSourceBase> DataSources = new List<DataSourceBase>();
        internal List<DataRelation> Relations = new List<DataRelation>();

        /// <summary>Takes the relations of the registered tables' DataSets between registered sources.</summary>
        public void UpdateRelations()
        {
            Relations.Clear();
            foreach (DataSourceBase s in DataSources)
                if (s.Table.DataSet != null)
                    foreach (DataRelation r in s.Table.DataSet.Relations)
                        if (r.ParentTable == s.Table && DataSources.Exists(c => c.Table == r.ChildTable)) Relations.Add(r);
        }
    }

    public class Report : IDisposable
    {
        private string fileName;
        private XDocument doc;
        private readonly Dictionary<string, DataBand> bands = new Dictionary<string, DataBand>();
        private List<string> enabled = new List<string>();
        public Dictionary Dictionary = new Dictionary();

        public void Load(string fileName)
        {
            this.fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            doc = XDocument.Load(this.fileName);
            bands.Clear();
            enabled = doc.Descendants("TableDataSource").Where(e => (string)e.Attribute("Enabled") == "true").Select(e => (string)e.Attribute("Name")).ToList();
            foreach (XElement e in doc.Descendants("DataBand"))
                bands[(string)e.Attribute("Name") ?? ""] = new DataBand { Name = (string)e.Attribute("Name"), Element = e };
        }

        public void RegisterData(DataSet data)
        {
            foreach (DataTable t in data.Tables) RegisterData(t, t.TableName);
            Dictionary.UpdateRelations();
        }

        public void RegisterData(DataTable data, string name)
        {
            Dictionary.DataSources.RemoveAll(s => s.Name == name);
            Dictionary.DataSources.Add(new DataSourceBase { Name = name, Table = data, Enabled = enabled.Contains(name) });
        }

        public DataSourceBase GetDataSource(string alias)
        {
            return Dictionary.DataSources.Find(s => s.Name == alias);
        }

        public Base FindObject(string name)
        {
            DataBand b;
            return bands.TryGetValue(name, out b) ? b : null;
        }

        /// <summary>The report as text lines: each band in file order, data bands once per row of their source.</summary>
        public List<string> Prepare()
        {
            List<string> lines = new List<string>();
            foreach (XElement page in doc.Root.Elements("ReportPage"))
                foreach (XElement band in page.Elements()) PrepareBand(band, null, lines);
            return lines;
        }

        private void PrepareBand(XElement band, DataRow parent, List<string> lines)
        {
            if (!band.Name.LocalName.EndsWith("Band")) return;
            if (band.Name.LocalName != "DataBand") { lines.AddRange(Texts(band, null)); return; }
            DataBand b = bands[(string)band.Attribute("Name") ?? ""];
            DataSourceBase src = b.DataSource ?? GetDataSource((string)band.Attribute("DataSource") ?? "");
            if (src == null || !src.Enabled) return;
            IEnumerable<DataRow> rows = src.Table.Rows.Cast<DataRow>();
            DataRelation rel = parent == null ? null : Dictionary.Relations.Find(r => r.ParentTable == parent.Table && r.ChildTable == src.Table);
            if (rel != null) rows = parent.GetChildRows(rel);
            bool plain = !band.Elements("TextObject").Any();
            if (plain) lines.Add(string.Join(" | ", src.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in rows)
            {
                lines.AddRange(plain ? new[] { string.Join(" | ", row.ItemArray.Select(Convert.ToString)) } : Texts(band, row));
                foreach (XElement child in band.Elements()) PrepareBand(child, row, lines);
            }
        }

        private IEnumerable<string> Texts(XElement band, DataRow row)
        {
            return band.Elements("TextObject").Select(t => Regex.Replace((string)t.Attribute("Text") ?? "", @"\[(\w+)\.(\w+)\]", m =>
            {
                DataRow r = row != null && GetDataSource(m.Groups[1].Value)?.Table == row.Table ? row : null;
                if (r == null) { DataSourceBase s = GetDataSource(m.Groups[1].Value); if (s != null && s.Table.Rows.Count > 0) r = s.Table.Rows[0]; }
                return r != null && r.Table.Columns.Contains(m.Groups[2].Value) ? Convert.ToString(r[m.Groups[2].Value]) : "";
            }));
        }

        /// <summary>Shows the prepared report in a preview window, from which the user prints it.</summary>
        public void Show()
        {
            List<string> lines = Prepare();
            using (Form f = new Form { Text = Utils.Res.Get("Preview", "Preview") + " - " + Path.GetFileNameWithoutExtension(fileName), Width = 800, Height = 600, Name = "PreviewForm" })
            {
                TextBox box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10), Text = string.Join(Environment.NewLine, lines), Name = "txtPreview" };
                Button print = new Button { Text = Utils.Res.Get("Print", "Print"), Dock = DockStyle.Top };
                print.Click += delegate
                {
                    int next = 0;
                    PrintDocument pd = new PrintDocument();
                    pd.PrintPage += (s, e) =>
                    {
                        float y = e.MarginBounds.Top;
                        for (; next < lines.Count && y < e.MarginBounds.Bottom; next++, y += box.Font.GetHeight(e.Graphics))
                            e.Graphics.DrawString(lines[next], box.Font, Brushes.Black, e.MarginBounds.Left, y);
                        e.HasMorePages = next < lines.Count;
                    };
                    using (PrintDialog dlg = new PrintDialog { Document = pd }) if (dlg.ShowDialog() == DialogResult.OK) pd.Print();
                };
                f.Controls.Add(box);
                f.Controls.Add(print);
                f.ShowDialog();
            }
        }

        /// <summary>Opens the report file in a plain designer window: its XML to edit and save, beside the registered sources.</summary>
        public void Design()
        {
            using (Form f = new Form { Text = Utils.Res.Get("Designer", "Designer") + " - " + fileName, Width = 900, Height = 600, Name = "DesignerForm" })
            {
                TextBox box = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10), Text = doc.ToString(), Name = "txtFrx" };
                ListBox sources = new ListBox { Dock = DockStyle.Left, Width = 220 };
                foreach (DataSourceBase s in Dictionary.DataSources)
                    foreach (DataColumn c in s.Table.Columns) sources.Items.Add("[" + s.Name + "." + c.ColumnName + "]");
                Button save = new Button { Text = Utils.Res.Get("Save", "Save"), Dock = DockStyle.Top, Name = "btnSave" };
                save.Click += delegate { File.WriteAllText(fileName, box.Text); Load(fileName); };
                f.Controls.Add(box);
                f.Controls.Add(sources);
                f.Controls.Add(save);
                f.ShowDialog();
            }
        }

        public void Dispose() { }
    }
}

namespace FastReport.Data
{
    public class DataComponentBase : Base
    {
        public bool Enabled;
    }

    public class DataSourceBase : DataComponentBase
    {
        internal DataTable Table;
    }
}

namespace FastReport.Utils
{
    public static class Res
    {
        private static XDocument locale;

        /// <summary>Reads a locale file (XML whose elements carry a Text attribute) for the window captions.</summary>
        public static void LoadLocale(string fileName)
        {
            fileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
            locale = File.Exists(fileName) ? XDocument.Load(fileName) : null;
        }

        internal static string Get(string id, string text)
        {
            XElement e = locale?.Descendants(id).FirstOrDefault();
            return (string)e?.Attribute("Text") ?? text;
        }
    }
}

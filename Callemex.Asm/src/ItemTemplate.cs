/*
 * Fills a templated ASP.NET item with controls: the type code given at construction picks, when
 * InstantiateIn runs, one link button, two link buttons, a label or a checkbox. Fields a
 * constructor does not set stay empty strings.
 */
using System.Web.UI;
namespace Callemex.Asm
{
	public class ItemTemplate : ITemplate
	{
		private string _type = string.Empty;
		private string ctlId = string.Empty;
		private string ctlText = string.Empty;
		private string ctlId1 = string.Empty;
		private string ctlText1 = string.Empty;
		/// <summary>
		/// ID for the checkbox branch, set only by the two-argument constructor.
		/// </summary>
		private string _ctlId = string.Empty;

		public ItemTemplate(string type, string id, string text)
		{
			this._type = type;
			this.ctlId = id;
			this.ctlText = text;
		}

		public ItemTemplate(string type, string check)
		{
			this._type = type;
			this._ctlId = check;
		}

		public ItemTemplate(string type, string id, string text, string id1, string text1)
		{
			this._type = type;
			this.ctlId = id;
			this.ctlText = text;
			this.ctlId1 = id1;
			this.ctlText1 = text1;
		}

		public void InstantiateIn(Control container)
		{
			if (_type == "1")
			{
				System.Web.UI.WebControls.LinkButton lk = new System.Web.UI.WebControls.LinkButton();
				lk.ID = ctlId;
				lk.Text = ctlText;
				container.Controls.Add(lk);
			}
			else if (_type == "2")
			{
				System.Web.UI.WebControls.LinkButton lk = new System.Web.UI.WebControls.LinkButton();
				lk.ID = ctlId;
				lk.Text = ctlText;
				container.Controls.Add(lk);

				// The second button uses the ctlId1/ctlText1 pair, which only the five-argument
				// constructor fills.
				System.Web.UI.WebControls.LinkButton lk1 = new System.Web.UI.WebControls.LinkButton();
				lk1.ID = ctlId1;
				lk1.Text = ctlText1;
				container.Controls.Add(lk1);
			}
            else if (_type == "3")
            {
                // Type "3" shows ctlText as plain text with no click action.
                System.Web.UI.WebControls.Label lk = new System.Web.UI.WebControls.Label();
                lk.ID = ctlId;
                lk.Text = ctlText;
                container.Controls.Add(lk);
            }
			else
			{
				// Any other type code, including null or empty, falls through to here and gets an
				// unlabelled checkbox.
				System.Web.UI.WebControls.CheckBox box =new System.Web.UI.WebControls.CheckBox();
				box.ID=this._ctlId;
				container.Controls.Add(box);
			}
		}
	}
}

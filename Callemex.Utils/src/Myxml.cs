/*
 * Wraps one XmlDocument for loading, editing and saving a file at FillPath, and for showing XML in
 * a Windows Forms tree. FillPath must be set before loadXML or Save; Create loads from a string
 * instead. Read, Update and Insert each find the first node that matches "//" plus the given name
 * anywhere in the document. Any failure, a missing node included, is wrapped in a new Exception
 * whose message contains the original. FillTree walks an XML node recursively, adding a tree node
 * for each node except text and CDATA.
 */
using System;
using System.Windows.Forms;
using System.Xml;


namespace Callemex.Utils
{
	/// <summary>
	/// XML文档读写及树形显示
	/// </summary>
	public class Myxml
	{
		/// <summary>
		/// 定义一个字符串，获取XML文件的路径
		/// </summary>
		private string fillPath;
		/// <summary>
		/// 表示一个xml文档
		/// </summary>
		private XmlDocument xmldoc;
		/// <summary>
		/// 表示xml文档树或xml文档中子树的节点
		/// </summary>
		private XmlNode xn;
		/// <summary>
		/// 读取或设置XML文档的路径
		/// </summary>
		public string FillPath
		{
			get{return fillPath;}
			set{fillPath = value;}
		}

		/// <summary>
		/// 构造函数，创建一个Myxml类
		/// </summary>
		public Myxml()
		{
			
			// The document exists from construction, so Create, Read and Nxmldoc work before any
			// file is loaded.
			xmldoc = new XmlDocument();
		}

		/// <summary>
		/// 载入XML文件
		/// </summary>
		public  void loadXML()
		{
			try
			{
				xmldoc.Load(fillPath);
			}
			catch ( Exception e )
			{
				// The original exception's text is concatenated into the new message rather than
				// set as InnerException.
				throw new Exception("加载XML文件时出现异常" + e );
			}

		}

		/// <summary>
		/// 保存XML文档
		/// </summary>
		public void Save()
		{
			try
			{
				xmldoc.Save(fillPath);
			}
			catch ( Exception e )
			{
                throw new Exception("保存文件时发生异常" + e);
			}
		}
		/// <summary>
		/// 创建一个XML节点
		/// </summary>
		/// <param name="XMLText">完整的XMl文档</param>
		public void Create(string XMLText)
		{
			xmldoc.LoadXml(XMLText);
		}
		/// <summary>
		/// 读取一个节点的值
		/// </summary>
		/// <param name="Node">节点的名称</param>
		/// <returns>返回节点的值</returns>
		public string Read(string Node)
		{
			try
			{
				// Builds "//" plus Node, so Node may be a name or a relative XPath. A missing
				// match leaves xn null, and the NullReferenceException from the next line is
				// wrapped.
				xn = xmldoc.SelectSingleNode("//"+Node);							//选择节点
				return xn.InnerText;												//返回选择节点的值
			}
			catch(Exception e)
			{
                throw new Exception("在读取文件时发生异常" + e);
			}
		}
		/// <summary>
		/// 修改一个节点的值
		/// </summary>
		/// <param name="Node">修改的节点</param>
		/// <param name="Text">修改后节点的值</param>
		public void Update(string Node,string Text)
		{
			try
			{
				xn = xmldoc.SelectSingleNode("//"+Node);							//选择节点
				xn.InnerText = Text;												//更新节点的值
			}
			catch(Exception e)
			{
                throw new Exception("修改文件时发生异常" + e);
			}
		}
		/// <summary>
		/// 插入一个新的节点
		/// </summary>
		/// <param name="Node">父节点</param>
		/// <param name="newNode">新节点</param>
		/// <param name="Text">新节点的值</param>
		public void Insert(string Node,string newNode,string Text)
		{
			try
			{
				xn = xmldoc.SelectSingleNode("//"+Node);							//选定插入位置
				XmlElement xe = xmldoc.CreateElement(newNode);						//新建插入的节点
				xe.InnerText =Text;													//新建节点的值
				// The new element is appended as the last child of the first matching parent.
				xn.AppendChild(xe);													//插入新的节点
			}
			catch(Exception e)
			{
                throw new Exception("创建新节点时发生异常" + e);
			}
		}
		
		/// <summary>
		/// 将xml文档赋值给系统自动生成得xmldocument
		/// 
		/// </summary>
		public System.Xml.XmlDocument Nxmldoc
		{
			get {return this.xmldoc ;}
		}
		
		//循环遍历节点
		public void FillTree(System.Xml.XmlNode node,System.Windows.Forms.TreeNodeCollection parentnode)
		{
			// Text and CDATA nodes get no tree node of their own; CreateTreeNodeFromXmlNode shows
			// a first child's value under its parent instead.
			if (node == null || node.NodeType == System.Xml.XmlNodeType.Text || node.NodeType == System.Xml.XmlNodeType.CDATA)
				return ;
			// Children go into the collection returned here, so the tree nests the same way the
			// XML does.
			System.Windows.Forms.TreeNodeCollection itemtreenode = AddNodeToTree(node,parentnode) ;
			foreach ( System.Xml.XmlNode childnode in node.ChildNodes)
			{	
				FillTree(childnode,itemtreenode);
			}
		}
		//从xml文档中读取节点，然后将其添加到treview中
		private System.Windows.Forms.TreeNodeCollection AddNodeToTree(System.Xml.XmlNode node,System.Windows.Forms.TreeNodeCollection parentnode)
		{
			System.Windows.Forms.TreeNode itemnode = CreateTreeNodeFromXmlNode(node) ;
			if ( itemnode == null)
				return parentnode ;
			// With a null parent collection the node is still created, but it is attached to
			// nothing.
			if ( parentnode != null )
				parentnode.Add(itemnode) ;

			return itemnode.Nodes ;
		}

		/// <summary>
		/// 根据xmlnode来新建treenode节点
		/// </summary>
		/// <param name="node">需要转换的节点</param>
		/// <returns></returns>
		private	System.Windows.Forms.TreeNode CreateTreeNodeFromXmlNode(System.Xml.XmlNode node)
		{
			System.Windows.Forms.TreeNode itemnode  = new System.Windows.Forms.TreeNode();
			//判断当前节点及其第一个节点是否为空
			//判断当前节点及其第一个节点是否为空
			if(node.HasChildNodes && node.FirstChild != null)
			{
				//读取节点的Name，将其付给tree节点的Text属性
				itemnode = new System.Windows.Forms.TreeNode(node.Name);

				//创建一个treenode
				System.Windows.Forms.TreeNode ch = new System.Windows.Forms.TreeNode(node.FirstChild.Value);

				// Shows the first child's value as a leaf, so <a>x</a> yields node "a" with child
				// "x".
				itemnode.Nodes.Add(ch);
			}
				//如果当前节点是cdata的节点，我们就不作处理
			else if (node.NodeType == System.Xml.XmlNodeType.CDATA)
			{
			}
				//如果节点是普通节点，并不为空，则以节点的名字作为tree的Text
			else
			{
				itemnode = new System.Windows.Forms.TreeNode(node.Name);
			}
			return itemnode;
		}
		
	}
}

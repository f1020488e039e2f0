/*
 * Describes how one column of an asset-related table is presented and imported: its table and
 * column names, display names and widths, visibility flags, Excel-import mapping, relation to
 * another table, and label or card print styling. Every value is a string that is stored as given
 * and read back through a getter. Nearly all getters replace null or "" with "", but assetDictId
 * and isView fall back to "0" instead. Flags are kept as text, and their comments give 0 and 1
 * different meanings from flag to flag, so each must be read against its own comment.
 */
using Callemex.Message;

namespace Callemex.Asm.Message
{
    /// <summary>
    /// Derives from MsAssetBase; everything declared here is state added on top of that base, with
    /// no behaviour of its own.
    /// </summary>
    public  class MsAssetDict : MsAssetBase
    {
       /// <summary>
       /// The empty constructor leaves every backing field null, so until a setter runs each getter
       /// returns its fallback, "" or "0".
       /// </summary>
       public MsAssetDict()
 {
 }

       private string _assetDictId; 
       ///<summary>
       ///设备字典ID
       ///</summary>
       public string assetDictId 
       {
           // Unlike most getters here, an unset id reads as "0" rather than "", so callers testing
           // for "no id" must compare with "0"; assigning "" also yields "0".
           get { return !string.IsNullOrEmpty(_assetDictId) ? _assetDictId : "0"; }
          set { _assetDictId = value; }
       }

       private string _tableName; 
       ///<summary>
       ///对应的表名
       ///</summary>
       public string tableName 
       {
          // tableName and columnName together identify the column this entry describes; both
          // default to "" and are not checked against any schema.
          get { return !string.IsNullOrEmpty(_tableName) ? _tableName : ""; }
          set { _tableName = value; }
       }

       private string _columnName; 
       ///<summary>
       ///字段名
       ///</summary>
       public string columnName 
       {
          get { return !string.IsNullOrEmpty(_columnName) ? _columnName : ""; }
          set { _columnName = value; }
       }

       private string _initChineseName; 
       ///<summary>
       ///原始中文名称
       ///</summary>
       public string initChineseName 
       {
          // initChineseName and chineseName are independent fields; setting the display name
          // leaves the original name untouched, so both can be kept.
          get { return !string.IsNullOrEmpty(_initChineseName) ? _initChineseName : ""; }
          set { _initChineseName = value; }
       }

       private string _chineseName; 
       ///<summary>
       ///中文显示名称
       ///</summary>
       public string chineseName 
       {
          get { return !string.IsNullOrEmpty(_chineseName) ? _chineseName : ""; }
          set { _chineseName = value; }
       }

       private string _engName; 
       ///<summary>
       ///英文名称
       ///</summary>
       public string engName 
       {
          get { return !string.IsNullOrEmpty(_engName) ? _engName : ""; }
          set { _engName = value; }
       }

       private string _columnType; 
       ///<summary>
       ///类型（输入框,文本框,日期）
       ///</summary>
       public string columnType 
       {
          get { return !string.IsNullOrEmpty(_columnType) ? _columnType : ""; }
          set { _columnType = value; }
       }

       private string _columnDisplayName; 
       ///<summary>
       ///显示名称
       ///</summary>
       public string columnDisplayName 
       {
          get { return !string.IsNullOrEmpty(_columnDisplayName) ? _columnDisplayName : ""; }
          set { _columnDisplayName = value; }
       }

       private string _isView; 
       ///<summary>
       ///是否需要显示字段 (0:需要; 1:不需要)
       ///</summary>
       public string isView 
       {
           // Falls back to "0", which its comment lists as the value meaning the field should be
           // shown, so an entry whose isView was never set behaves as visible for callers that
           // follow that comment.
           get { return !string.IsNullOrEmpty(_isView) ? _isView : "0"; }
          set { _isView = value; }
       }

       private string _isViewControl; 
       ///<summary>
       ///界面默认显示与否(1:是,0:否)
       ///</summary>
       public string isViewControl 
       {
          // isViewControl and isOutput fall back to "", not "0" or "1", so an unset flag matches
          // neither value from its comment, and a caller comparing with "1" treats it as off.
          get { return !string.IsNullOrEmpty(_isViewControl) ? _isViewControl : ""; }
          set { _isViewControl = value; }
       }

       private string _isOutput; 
       ///<summary>
       ///所有界面里面默认显示与否(1:是,0:否)
       ///</summary>
       public string isOutput 
       {
          get { return !string.IsNullOrEmpty(_isOutput) ? _isOutput : ""; }
          set { _isOutput = value; }
       }

       private string _isListView; 
       ///<summary>
       ///是否列表展示（0：是，1:否）
       ///</summary>
       public string isListView 
       {
          // Its comment uses 0 for yes, the opposite of isViewControl and isOutput above; an unset
          // value reads as "" and matches neither.
          get { return !string.IsNullOrEmpty(_isListView) ? _isListView : ""; }
          set { _isListView = value; }
       }

       private string _sequence; 
       ///<summary>
       ///序列号
       ///</summary>
       public string sequence 
       {
          // Sequence numbers are strings, so sorting entries by this property without parsing puts
          // "10" before "9".
          get { return !string.IsNullOrEmpty(_sequence) ? _sequence : ""; }
          set { _sequence = value; }
       }

       private string _importChineseName; 
       ///<summary>
       ///excel导入时候显示的名称
       ///</summary>
       public string importChineseName 
       {
          get { return !string.IsNullOrEmpty(_importChineseName) ? _importChineseName : ""; }
          set { _importChineseName = value; }
       }

       private string _importIsEffect; 
       ///<summary>
       ///excel导入时该字段是否有效
       ///</summary>
       public string importIsEffect 
       {
          get { return !string.IsNullOrEmpty(_importIsEffect) ? _importIsEffect : ""; }
          set { _importIsEffect = value; }
       }

       private string _importSequence; 
       ///<summary>
       ///excel导入时候的字段顺序
       ///</summary>
       public string importSequence 
       {
          // As with sequence, parse before ordering, since string order puts "10" before "2"; an
          // unset value is "", and int.Parse throws on it.
          get { return !string.IsNullOrEmpty(_importSequence) ? _importSequence : ""; }
          set { _importSequence = value; }
       }

       private string _tempTableName; 
       ///<summary>
       ///excel导入时候表名
       ///</summary>
       public string tempTableName 
       {
          // tempTableName and tempTableColumnName name the Excel-import target separately from
          // tableName and columnName, so the import mapping can differ from the stored column.
          get { return !string.IsNullOrEmpty(_tempTableName) ? _tempTableName : ""; }
          set { _tempTableName = value; }
       }

       private string _tempTableColumnName; 
       ///<summary>
       ///excel导入时候的字段名称
       ///</summary>
       public string tempTableColumnName 
       {
          get { return !string.IsNullOrEmpty(_tempTableColumnName) ? _tempTableColumnName : ""; }
          set { _tempTableColumnName = value; }
       }

       private string _isRelationTable; 
       ///<summary>
       ///是否关联别的表(0:不是,1:是)
       ///</summary>
       public string isRelationTable 
       {
          // This flag is stored apart from the relation names below; setting it to "0" does not
          // clear relationTableName or relationFieldName.
          get { return !string.IsNullOrEmpty(_isRelationTable) ? _isRelationTable : ""; }
          set { _isRelationTable = value; }
       }

       private string _relationTableName; 
       ///<summary>
       ///关联表名称
       ///</summary>
       public string relationTableName 
       {
          get { return !string.IsNullOrEmpty(_relationTableName) ? _relationTableName : ""; }
          set { _relationTableName = value; }
       }
        private string _relationTableId;
        ///<summary>
        ///关联外键ID
        ///</summary>
        public string relationFieldId
        {
            // The public name relationFieldId reads and writes the backing field _relationTableId;
            // there is no separate field under the property's own name.
            get { return !string.IsNullOrEmpty(_relationTableId) ? _relationTableId : ""; }
            set { _relationTableId = value; }
        }
       private string _relationFieldName; 
       ///<summary>
       ///关联表字段名称
       ///</summary>
       public string relationFieldName 
       {
          get { return !string.IsNullOrEmpty(_relationFieldName) ? _relationFieldName : ""; }
          set { _relationFieldName = value; }
       }

       private string _relationTableByname; 
       ///<summary>
       ///关联表不用的名称
       ///</summary>
       public string relationTableByname 
       {
          get { return !string.IsNullOrEmpty(_relationTableByname) ? _relationTableByname : ""; }
          set { _relationTableByname = value; }
       }

       private string _isDisplay; 
       ///<summary>
       ///设备字段展示  0：不值得3：全部设备
       ///</summary>
       public string isDisplay 
       {
          get { return !string.IsNullOrEmpty(_isDisplay) ? _isDisplay : ""; }
          set { _isDisplay = value; }
       }

       private string _displayWidth; 
       ///<summary>
       ///列表显示的宽度
       ///</summary>
       public string displayWidth 
       {
          // Widths are text, so a value such as "120", or one carrying a unit, is passed through
          // untouched; parsing and units are up to the caller.
          get { return !string.IsNullOrEmpty(_displayWidth) ? _displayWidth : ""; }
          set { _displayWidth = value; }
       }
       private string _isLabelField;
       ///<summary>
       ///是否标签显示：0是，1：否
       ///</summary>
       public string isLabelField
       {
           // Per their comments, isLabelField and isStockExcelField use 0 for yes while
           // isPrintCard uses 0 for no; all three read "" when unset.
           get { return !string.IsNullOrEmpty(_isLabelField) ? _isLabelField : ""; }
           set { _isLabelField = value; }
       }
       private string _isStockExcelField;
       ///<summary>
       ///是否盘点单导出字段（0：是，1:否）
       ///</summary>
       public string isStockExcelField 
		{ 
			get{ return !string.IsNullOrEmpty(_isStockExcelField) ? _isStockExcelField : ""; }  
			set{ _isStockExcelField = value;}
		}
		private string _isPrintCard;
        ///<summary>
        ///设备卡片打印字段（0：否，1：是）
        ///</summary>
        public string isPrintCard
		{ 
			get{ return !string.IsNullOrEmpty(_isPrintCard) ? _isPrintCard : ""; }  
			set{ _isPrintCard = value;}
		}
		
		private string _categoryCode; 
	   ///<summary>
       ///物料种类： 10.空调和水机、20.配件、30.柜机、40.工具、50.用品
       ///</summary>
       public string categoryCode 
		{ 
			// The category code is stored as text and not checked against the codes in its
			// comment; any string, including "", is accepted.
			get{ return !string.IsNullOrEmpty(_categoryCode) ? _categoryCode : ""; }  
			set{ _categoryCode = value;}
		}
		private string _str290 ;
         ///<summary>
         ///onhover的样式
         ///</summary>
        public string str290 
		{ 
			// Each style value (str290, str300, str310, str320, str330) has its display name in a
			// separately stored ...Name property; setting one does not update its partner.
			get{ return !string.IsNullOrEmpty(_str290) ? _str290 : ""; }  
			set{ _str290 = value;}
		}
		private string _str290Name ;
        ///<summary>
        ///onhover的样式名称
        ///</summary>
        public string str290Name 
		{ 
			get{ return !string.IsNullOrEmpty(_str290Name) ? _str290Name : ""; }  
			set{ _str290Name = value;}
		}
		
		private string _str300 ;
         ///<summary>
         ///width 属性
         ///</summary>
        public string str300 
		{ 
			get{ return !string.IsNullOrEmpty(_str300) ? _str300 : ""; }  
			set{ _str300 = value;}
		}
		private string _str300Name ;
        ///<summary>
        ///width 属性名称
        ///</summary>
        public string str300Name 
		{ 
			get{ return !string.IsNullOrEmpty(_str300Name) ? _str300Name : ""; }  
			set{ _str300Name = value;}
		}
		
		private string _str310 ;
         ///<summary>
         ///整个苏剧展示方式
         ///</summary>
        public string str310 
		{ 
			get{ return !string.IsNullOrEmpty(_str310) ? _str310 : ""; }  
			set{ _str310 = value;}
		}
		private string _str310Name ;
        ///<summary>
        ///整个苏剧展示方式名称
        ///</summary>
        public string str310Name 
		{ 
			get{ return !string.IsNullOrEmpty(_str310Name) ? _str310Name : ""; }  
			set{ _str310Name = value;}
		}
		
		private string _str320 ;
         ///<summary>
         ///border属性
         ///</summary>
        public string str320 
		{ 
			get{ return !string.IsNullOrEmpty(_str320) ? _str320 : ""; }  
			set{ _str320 = value;}
		}
		private string _str320Name ;
        ///<summary>
        ///border属性名称
        ///</summary>
        public string str320Name 
		{ 
			get{ return !string.IsNullOrEmpty(_str320Name) ? _str320Name : ""; }  
			set{ _str320Name = value;}
		}
		
		private string _str330 ;
         ///<summary>
         ///字体
         ///</summary>
        public string str330 
		{ 
			get{ return !string.IsNullOrEmpty(_str330) ? _str330 : ""; }  
			set{ _str330 = value;}
		}
		private string _str330Name ;
        ///<summary>
        ///字体名称
        ///</summary>
        public string str330Name 
		{ 
			get{ return !string.IsNullOrEmpty(_str330Name) ? _str330Name : ""; }  
			set{ _str330Name = value;}
		}
		
		private string _int340 ;
         ///<summary>
         ///字体大小
         ///</summary>
        public string int340 
		{ 
			// int340 to int370 are strings despite their prefix, so sizes and coordinates must be
			// parsed by callers, and an unset value is "", not 0.
			get{ return !string.IsNullOrEmpty(_int340) ? _int340 : ""; }  
			set{ _int340 = value;}
		}
		
		private string _int350 ;
         ///<summary>
         ///x坐标位置
         ///</summary>
        public string int350 
		{ 
			get{ return !string.IsNullOrEmpty(_int350) ? _int350 : ""; }  
			set{ _int350 = value;}
		}
		
		private string _int360 ;
         ///<summary>
         ///y坐标位置
         ///</summary>
        public string int360 
		{ 
			get{ return !string.IsNullOrEmpty(_int360) ? _int360 : ""; }  
			set{ _int360 = value;}
		}
		
		private string _int370 ;
         ///<summary>
         ///高度
         ///</summary>
        public string int370 
		{ 
			get{ return !string.IsNullOrEmpty(_int370) ? _int370 : ""; }  
			set{ _int370 = value;}
		}
		
		private string _str380 ;
         ///<summary>
         ///宽度
         ///</summary>
        public string str380 
		{ 
			// str380 is a field separate from str300 and displayWidth; no property here derives
			// one width from another.
			get{ return !string.IsNullOrEmpty(_str380) ? _str380 : ""; }  
			set{ _str380 = value;}
		}
		
		private string _str390 ;
         ///<summary>
         ///背景色
         ///</summary>
        public string str390 
		{ 
			get{ return !string.IsNullOrEmpty(_str390) ? _str390 : ""; }  
			set{ _str390 = value;}
		}
		
		private string _str400 ;
         ///<summary>
         ///背景宽度
         ///</summary>
        public string str400 
		{ 
			get{ return !string.IsNullOrEmpty(_str400) ? _str400 : ""; }  
			set{ _str400 = value;}
		}
		
		private string _str410 ;
         ///<summary>
         ///背景高度
         ///</summary>
        public string str410 
		{ 
			get{ return !string.IsNullOrEmpty(_str410) ? _str410 : ""; }  
			set{ _str410 = value;}
		}
		private string _str420 ;
         ///<summary>
         ///type类型
         ///</summary>
        public string str420 
		{ 
			// Like every other property in this class, the type value is free text with "" as its
			// unset value.
			get{ return !string.IsNullOrEmpty(_str420) ? _str420 : ""; }  
			set{ _str420 = value;}
		}
	}
}

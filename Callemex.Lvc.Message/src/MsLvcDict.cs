/*
 * Describes one column entry: table and column names, several name variants, view and output
 * settings, ordering, import and temp-table details, relation details, display width and a
 * category code, all as strings on top of MsLvcBase. Getters turn null or empty into a fallback.
 * assetDictId and isView fall back to "0", and every other property falls back to "". Values such
 * as isOutput, sequence and displayWidth stay as text, so callers must parse them and should
 * expect "" rather than a number when they are unset. The relationFieldId property reads and
 * writes the _relationTableId field.
 */
using System;

namespace Callemex.Lvc.Message
{
    public class MsLvcDict : MsLvcBase
    {
        /// <summary>
        /// Declared as System.String, which is the same type as the string used by the properties
        /// below.
        /// </summary>
        private String _assetDictId;
        private String _tableName;
        private String _columnName;
        private String _initChineseName;
        private String _chineseName;
        private String _engName;
        private String _columnType;
        private String _columnDisplayName;
        private String _isView;
        private String _isViewControl;
        private String _isOutput;
        private String _isListView;
        private String _sequence;
        private String _importChineseName;
        private String _importIsEffect;
        private String _importSequence;
        private String _tempTableName;
        private String _tempTableColumnName;
        private String _isRelationTable;
        private String _relationTableName;
        private String _relationTableId;
        private String _relationFieldName;
        private String _relationTableByname;
        private String _isDisplay;
        private String _displayWidth;
        private String _isLabelField;
        private String _isStockExcelField;
        private String _isPrintCard;
        private String _categoryCode;

        /// <summary>
        /// Falls back to "0" rather than "". An entry that was never given an id reads as "0", so
        /// int.Parse on it yields 0 instead of throwing a FormatException on "".
        /// </summary>
        public string assetDictId
        {
            get { return !String.IsNullOrEmpty(_assetDictId) ? _assetDictId : "0"; }
            set { _assetDictId = value; }
        }

        public string tableName
        {
            get { return !String.IsNullOrEmpty(_tableName) ? _tableName : ""; }
            set { _tableName = value; }
        }

        public string columnName
        {
            get { return !String.IsNullOrEmpty(_columnName) ? _columnName : ""; }
            set { _columnName = value; }
        }


        public string initChineseName
        {
            get { return !String.IsNullOrEmpty(_initChineseName) ? _initChineseName : ""; }
            set { _initChineseName = value; }
        }

        public string chineseName
        {
            get { return !String.IsNullOrEmpty(_chineseName) ? _chineseName : ""; }
            set { _chineseName = value; }
        }

        public string engName
        {
            get { return !String.IsNullOrEmpty(_engName) ? _engName : ""; }
            set { _engName = value; }
        }

        public string columnType
        {
            get { return !String.IsNullOrEmpty(_columnType) ? _columnType : ""; }
            set { _columnType = value; }
        }

        public string columnDisplayName
        {
            get { return !String.IsNullOrEmpty(_columnDisplayName) ? _columnDisplayName : ""; }
            set { _columnDisplayName = value; }
        }

        /// <summary>
        /// Falls back to "0", while the nearby isViewControl, isOutput and isListView fall back to
        /// "". An unset isView and an unset isOutput therefore read differently.
        /// </summary>
        public string isView
        {
            get { return !String.IsNullOrEmpty(_isView) ? _isView : "0"; }
            set { _isView = value; }
        }

        public string isViewControl
        {
            get { return !String.IsNullOrEmpty(_isViewControl) ? _isViewControl : ""; }
            set { _isViewControl = value; }
        }

        public string isOutput
        {
            get { return !String.IsNullOrEmpty(_isOutput) ? _isOutput : ""; }
            set { _isOutput = value; }
        }

        public string isListView
        {
            get { return !String.IsNullOrEmpty(_isListView) ? _isListView : ""; }
            set { _isListView = value; }
        }

        /// <summary>
        /// Stored as text, not a number. A string comparison puts "10" before "9", so ordering
        /// entries by sequence needs a numeric parse first, and an unset value reads "".
        /// </summary>
        public string sequence
        {
            get { return !String.IsNullOrEmpty(_sequence) ? _sequence : ""; }
            set { _sequence = value; }
        }

        public string importChineseName
        {
            get { return !String.IsNullOrEmpty(_importChineseName) ? _importChineseName : ""; }
            set { _importChineseName = value; }
        }

        public string importIsEffect
        {
            get { return !String.IsNullOrEmpty(_importIsEffect) ? _importIsEffect : ""; }
            set { _importIsEffect = value; }
        }

        /// <summary>
        /// importSequence has the same text-ordering concern as sequence and the same "" fallback.
        /// </summary>
        public string importSequence
        {
            get { return !String.IsNullOrEmpty(_importSequence) ? _importSequence : ""; }
            set { _importSequence = value; }
        }

        public string tempTableName
        {
            get { return !String.IsNullOrEmpty(_tempTableName) ? _tempTableName : ""; }
            set { _tempTableName = value; }
        }

        public string tempTableColumnName
        {
            get { return !String.IsNullOrEmpty(_tempTableColumnName) ? _tempTableColumnName : ""; }
            set { _tempTableColumnName = value; }
        }

        public string isRelationTable
        {
            get { return !String.IsNullOrEmpty(_isRelationTable) ? _isRelationTable : ""; }
            set { _isRelationTable = value; }
        }

        public string relationTableName
        {
            get { return !String.IsNullOrEmpty(_relationTableName) ? _relationTableName : ""; }
            set { _relationTableName = value; }
        }

        /// <summary>
        /// Reads and writes the field _relationTableId. The class has no property named
        /// relationTableId, so this property is the only public access to that field.
        /// </summary>
        public string relationFieldId
        {
            get { return !String.IsNullOrEmpty(_relationTableId) ? _relationTableId : ""; }
            set { _relationTableId = value; }
        }

        public string relationFieldName
        {
            get { return !String.IsNullOrEmpty(_relationFieldName) ? _relationFieldName : ""; }
            set { _relationFieldName = value; }
        }

        public string relationTableByname
        {
            get { return !String.IsNullOrEmpty(_relationTableByname) ? _relationTableByname : ""; }
            set { _relationTableByname = value; }
        }

        public string isDisplay
        {
            get { return !String.IsNullOrEmpty(_isDisplay) ? _isDisplay : ""; }
            set { _isDisplay = value; }
        }

        /// <summary>
        /// Stored as text. An unset width reads as "" and must be handled before any numeric
        /// conversion.
        /// </summary>
        public string displayWidth
        {
            get { return !String.IsNullOrEmpty(_displayWidth) ? _displayWidth : ""; }
            set { _displayWidth = value; }
        }

        public string isLabelField
        {
            get { return !String.IsNullOrEmpty(_isLabelField) ? _isLabelField : ""; }
            set { _isLabelField = value; }
        }

        public string isStockExcelField
        {
            get { return !String.IsNullOrEmpty(_isStockExcelField) ? _isStockExcelField : ""; }
            set { _isStockExcelField = value; }
        }

        public string isPrintCard
        {
            get { return !String.IsNullOrEmpty(_isPrintCard) ? _isPrintCard : ""; }
            set { _isPrintCard = value; }
        }

        /// <summary>
        /// Last property of the class; same "" fallback as the others.
        /// </summary>
        public string categoryCode
        {
            get { return !String.IsNullOrEmpty(_categoryCode) ? _categoryCode : ""; }
            set { _categoryCode = value; }
        }
    }
}

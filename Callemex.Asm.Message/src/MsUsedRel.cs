/*
 * Links a list of asset ids to a usage record id, both held as strings. maintainRecId reads and
 * writes the _usedRecId field, and both getters turn null or empty into "".
 */
using System;

namespace Callemex.Asm.Message {
    public class MsUsedRel : MsAssetBase {
        private string _assetIds;
        private string _usedRecId;

        public string assetIds {
            get { return !String.IsNullOrEmpty(_assetIds) ? _assetIds : ""; }
            set { _assetIds = value; }
        }

        public string maintainRecId {
            get { return !String.IsNullOrEmpty(_usedRecId) ? _usedRecId : ""; }
            set { _usedRecId = value; }
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.LeaderInfo {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Collections.Generic;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Jane Doe LostEmpire", "1.0.24.1")]
    public class XmlSerializationWriterLeaderInfo : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write4_LeaderInfo(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"LeaderInfo", @"");
                return;
            }
            this.TopLevelElement();
            this.Write3_LeaderInfo(@"LeaderInfo", @"", ((global::LostEmpire.LoadSave.DataElements.LeaderInfo)(o)), true, false);
        }
        
        private void Write3_LeaderInfo(string n, string ns, global::LostEmpire.LoadSave.DataElements.LeaderInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.LeaderInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"LeaderInfo", @"");
            }
            global::System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.DataLeader> gLeadersList = o.Leaders;
            if ((gLeadersList != null)) {
                this.WriteStartElement(@"Leaders", @"", null, false);
                for (int ij = 0; (ij < gLeadersList.Count); ij = (ij + 1)) {
                    this.Write2_DataLeader(@"DataLeader", @"", ((global::LostEmpire.LoadSave.DataElements.DataLeader)(gLeadersList[ij])), true, false);
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw(@"NumLeaders", @"", System.Xml.XmlConvert.ToString(((int)(o.NumLeaders))));
            this.WriteEndElement(o);
        }
        
        private void Write2_DataLeader(string n, string ns, global::LostEmpire.LoadSave.DataElements.DataLeader o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.DataLeader))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"DataLeader", @"");
            }
            this.WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(((int)(o.ID))));
            this.WriteElementString(@"Name", @"", ((string)(o.Name)));
            this.WriteElementStringRaw(@"Owner", @"", System.Xml.XmlConvert.ToString(((int)(o.Owner))));
            this.WriteElementStringRaw(@"Age", @"", System.Xml.XmlConvert.ToString(((int)(o.Age))));
            this.WriteElementStringRaw(@"Position", @"", System.Xml.XmlConvert.ToString(((int)(o.Position))));
            this.WriteElementStringRaw(@"targetID", @"", System.Xml.XmlConvert.ToString(((int)(o.targetID))));
            int[] statsArray = ((int[])(o.stats));
            if ((statsArray != null)) {
                this.WriteStartElement(@"stats", @"", null, false);
                for (int ik = 0; (ik < statsArray.Length); ik = (ik + 1)) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(statsArray[ik]))));
                }
                this.WriteEndElement();
            }
            float[] partialStatsArray = ((float[])(o.partialStats));
            if ((partialStatsArray != null)) {
                this.WriteStartElement(@"partialStats", @"", null, false);
                for (int il = 0; (il < partialStatsArray.Length); il = (il + 1)) {
                    this.WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString(((float)(partialStatsArray[il]))));
                }
                this.WriteEndElement();
            }
            float[] affinitiesArray = ((float[])(o.affinities));
            if ((affinitiesArray != null)) {
                this.WriteStartElement(@"affinities", @"", null, false);
                for (int im = 0; (im < affinitiesArray.Length); im = (im + 1)) {
                    this.WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString(((float)(affinitiesArray[im]))));
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}

namespace kozszolgalati.OurServices
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "Fizletolt", Namespace = "http://tempuri.org/")]
    [System.SerializableAttribute()]
    public class Fizletolt : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MyHashIndexField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MyOsszegField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MyUgyfelIDField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public string MyHashIndex
        {
            get
            {
                return this.MyHashIndexField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MyHashIndexField, value) != true))
                {
                    this.MyHashIndexField = value;
                    this.RaisePropertyChanged("MyHashIndex");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public string MyOsszeg
        {
            get
            {
                return this.MyOsszegField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MyOsszegField, value) != true))
                {
                    this.MyOsszegField = value;
                    this.RaisePropertyChanged("MyOsszeg");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public string MyUgyfelID
        {
            get
            {
                return this.MyUgyfelIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MyUgyfelIDField, value) != true))
                {
                    this.MyUgyfelIDField = value;
                    this.RaisePropertyChanged("MyUgyfelID");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "MelrenexKod", Namespace = "http://tempuri.org/")]
    [System.SerializableAttribute()]
    public class MelrenexKod : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MyleszedField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false)]
        public string Myleszed
        {
            get
            {
                return this.MyleszedField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MyleszedField, value) != true))
                {
                    this.MyleszedField = value;
                    this.RaisePropertyChanged("Myleszed");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

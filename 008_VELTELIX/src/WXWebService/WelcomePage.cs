namespace VELTELIX.WXWebService {
    using System.Runtime.Serialization;
    using System;
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="WelcomePage", Namespace="http://schemas.datacontract.org/2004/07/iMenuWcfService")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class WelcomePage : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ContentColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ContentLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ContentTopField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImageFileField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TitleField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TitleColorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TitleLeftField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TitleTopField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Content {
            get {
                return this.ContentField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentField, value) != true)) {
                    this.ContentField = value;
                    this.RaisePropertyChanged("Content");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContentColor {
            get {
                return this.ContentColorField;
            }
            set {
                if ((this.ContentColorField.Equals(value) != true)) {
                    this.ContentColorField = value;
                    this.RaisePropertyChanged("ContentColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContentLeft {
            get {
                return this.ContentLeftField;
            }
            set {
                if ((this.ContentLeftField.Equals(value) != true)) {
                    this.ContentLeftField = value;
                    this.RaisePropertyChanged("ContentLeft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ContentTop {
            get {
                return this.ContentTopField;
            }
            set {
                if ((this.ContentTopField.Equals(value) != true)) {
                    this.ContentTopField = value;
                    this.RaisePropertyChanged("ContentTop");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageFile {
            get {
                return this.ImageFileField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageFileField, value) != true)) {
                    this.ImageFileField = value;
                    this.RaisePropertyChanged("ImageFile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title {
            get {
                return this.TitleField;
            }
            set {
                if ((object.ReferenceEquals(this.TitleField, value) != true)) {
                    this.TitleField = value;
                    this.RaisePropertyChanged("Title");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TitleColor {
            get {
                return this.TitleColorField;
            }
            set {
                if ((this.TitleColorField.Equals(value) != true)) {
                    this.TitleColorField = value;
                    this.RaisePropertyChanged("TitleColor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TitleLeft {
            get {
                return this.TitleLeftField;
            }
            set {
                if ((this.TitleLeftField.Equals(value) != true)) {
                    this.TitleLeftField = value;
                    this.RaisePropertyChanged("TitleLeft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TitleTop {
            get {
                return this.TitleTopField;
            }
            set {
                if ((this.TitleTopField.Equals(value) != true)) {
                    this.TitleTopField = value;
                    this.RaisePropertyChanged("TitleTop");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent3 = PropertyChangedEvent;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChangedEvent3, value)));
                    PropertyChangedEvent = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent2, PropertyChangedEvent3);
                }
                    while (((object)PropertyChangedEvent != (object)PropertyChangedEvent3));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent3;
                PropertyChangedEvent = this.PropertyChangedEvent;
                do {
                    PropertyChangedEvent3 = PropertyChangedEvent;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChangedEvent3, value)));
                    PropertyChangedEvent = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, PropertyChangedEvent2, PropertyChangedEvent3);
                }
                    while (((object)PropertyChangedEvent != (object)PropertyChangedEvent3));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace VELTELIX.WXWebService;

[Serializable]
[DebuggerStepThrough]
[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
[DataContract(Name = "ProductStatus", Namespace = "http://schemas.datacontract.org/2004/07/iMenuWcfService.Business.OEM")]
public class ProductStatus : IExtensibleDataObject, INotifyPropertyChanged
{
	[NonSerialized]
	private ExtensionDataObject extensionDataField;

	[OptionalField]
	private string CodeField;

	[OptionalField]
	private string NameField;

	[OptionalField]
	private decimal PriceField;

	[OptionalField]
	private short TypeField;

	public event PropertyChangedEventHandler PropertyChanged;

	[Browsable(false)]
	public ExtensionDataObject ExtensionData
	{
		get
		{
			return extensionDataField;
		}
		set
		{
			extensionDataField = value;
		}
	}

	[DataMember]
	public string Code
	{
		get
		{
			return CodeField;
		}
		set
		{
			if (!object.ReferenceEquals(CodeField, value))
			{
				CodeField = value;
				RaisePropertyChanged("Code");
			}
		}
	}

	[DataMember]
	public string Name
	{
		get
		{
			return NameField;
		}
		set
		{
			if (!object.ReferenceEquals(NameField, value))
			{
				NameField = value;
				RaisePropertyChanged("Name");
			}
		}
	}

	[DataMember]
	public decimal Price
	{
			get
		{
			return PriceField;
		}
		set
		{
			if (!PriceField.Equals(value))
			{
				PriceField = value;
				RaisePropertyChanged("Price");
			}
		}
	}

	[DataMember]
	public short Type
	{
			get
		{
			return TypeField;
		}
		set
		{
			if (!TypeField.Equals(value))
			{
				TypeField = value;
				RaisePropertyChanged("Type");
			}
		}
	}

	protected void RaisePropertyChanged(string propertyName)
	{
		PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
		if (propertyChanged != null)
		{
			propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}

/*
 * A SAP .NET Connector client proxy for the ABAP function module /GHTKUE/MANF_MAGUTHABEN. The
 * three constructors pass through to SAPClient. The single method packs its seven input parameters
 * into an array in declaration order and calls SAPInvoke with its own name. It then unpacks the
 * two outputs by position. The RfcParameter attributes give each parameter's ABAP name, RFC type,
 * length and direction.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using SAP.Connector;

namespace RFCTest1
{
	/// <summary>
	/// The SOAP binding attributes sit alongside the RFC ones; calls go through the SAPClient base
	/// class.
	/// </summary>
	[Serializable]
	[WebServiceBinding(Name = "dummy.Binding", Namespace = "urn:sap-com:document:sap:rfc:functions")]
	public class RFC_GHTKUE_Proxy1 : SAPClient
	{
		/// <summary>
		/// Leaves the connection unset, so callers assign ConnectionString afterwards, as Program
		/// does.
		/// </summary>
		public RFC_GHTKUE_Proxy1()
		{
		}

		/// <summary>
		/// Hands the connection string straight to the SAPClient constructor.
		/// </summary>
		public RFC_GHTKUE_Proxy1(string connectionString) : base(connectionString)
		{
		}

		/// <summary>
		/// Supports hosting the proxy in a component container.
		/// </summary>
		public RFC_GHTKUE_Proxy1(IContainer container) : base(container)
		{
		}

		/// <remarks/>
		[SoapDocumentMethod("http://tempuri.org/_-GHTKUE_-MANF_MAGUTHABEN", RequestNamespace = "urn:sap-com:document:sap:rfc:functions", RequestElementName = "_-GHTKUE_-MANF_MAGUTHABEN", ResponseNamespace = "urn:sap-com:document:sap:rfc:functions", ResponseElementName = "_-GHTKUE_-MANF_MAGUTHABEN.Response")]
		[RfcMethod(AbapName = "/GHTKUE/MANF_MAGUTHABEN")]
		public virtual void Ghtkue_Manf_Maguthaben(
						[XmlElement("IP_ANFRD", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_ANFRD", RfcType = RFCTYPE.RFCTYPE_CHAR, Optional = true, Direction = RFCINOUT.IN, Length = 10, Length2 = 20)]
						string Ip_Anfrd,
						[XmlElement("IP_BETRAG", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_BETRAG", RfcType = RFCTYPE.RFCTYPE_BCD, Optional = true, Direction = RFCINOUT.IN, Length = 9, Length2 = 9, Decimals = 4)]
						decimal Ip_Betrag,
						[XmlElement("IP_GETSUM", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_GETSUM", RfcType = RFCTYPE.RFCTYPE_CHAR, Optional = true, Direction = RFCINOUT.IN, Length = 1, Length2 = 2)]
						string Ip_Getsum,
						[XmlElement("IP_NEGATIVSUM", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_NEGATIVSUM", RfcType = RFCTYPE.RFCTYPE_CHAR, Optional = true, Direction = RFCINOUT.IN, Length = 1, Length2 = 2)]
						string Ip_Negativsum,
						[XmlElement("IP_NOAENBEL", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_NOAENBEL", RfcType = RFCTYPE.RFCTYPE_CHAR, Optional = true, Direction = RFCINOUT.IN, Length = 1, Length2 = 2)]
						string Ip_Noaenbel,
						[XmlElement("IP_PERNR", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_PERNR", RfcType = RFCTYPE.RFCTYPE_NUM, Optional = true, Direction = RFCINOUT.IN, Length = 8, Length2 = 16)]
						string Ip_Pernr,
						[XmlElement("IP_WERKS", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "IP_WERKS", RfcType = RFCTYPE.RFCTYPE_CHAR, Optional = false, Direction = RFCINOUT.IN, Length = 4, Length2 = 8)]
						string Ip_Werks,
						[XmlElement("E_BETRAG", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "E_BETRAG", RfcType = RFCTYPE.RFCTYPE_BCD, Optional = true, Direction = RFCINOUT.OUT, Length = 9, Length2 = 9, Decimals = 4)]
						out decimal E_Betrag,
						[XmlElement("E_RETURN", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Unqualified), RfcParameter(AbapName = "E_RETURN", RfcType = RFCTYPE.RFCTYPE_STRUCTURE, Optional = true, Direction = RFCINOUT.OUT)]
						out BAPIRET2 E_Return
	)
		{
			// The array order must match the order of the IN parameters. For example, Ip_Betrag is
			// sent as BCD with length 9 and 4 decimals.
			object[] inputs = new object[] { Ip_Anfrd, Ip_Betrag, Ip_Getsum, Ip_Negativsum, Ip_Noaenbel, Ip_Pernr, Ip_Werks };
			// The name passed here is this method's own .NET name, which carries the RfcMethod
			// mapping to the ABAP module.
			object[] results = SAPInvoke("Ghtkue_Manf_Maguthaben", inputs);
			// Results arrive in the order of the OUT parameters: E_Betrag first, then E_Return.
			// Unboxing requires results[0] to be a boxed decimal.
			E_Betrag = (decimal)results[0];
			E_Return = (BAPIRET2)results[1];
		}
	}
}

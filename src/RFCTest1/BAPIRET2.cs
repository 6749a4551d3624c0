namespace RFCTest1
{
	/// <summary>
	/// Return structure BAPIRET2 of the RFC function, with the fields that Program reads.
	/// </summary>
	public class BAPIRET2
	{
		public string Type;
		public string Id;
		public string Number;
		public string Message;
		public string Log_No;
		public string Log_Msg_No;
		public string Message_V1;
		public string Message_V2;
		public string Message_V3;
		public string Message_V4;
		public string Parameter;
		public int Row;
		public string Field;
		public string System;
	}
}

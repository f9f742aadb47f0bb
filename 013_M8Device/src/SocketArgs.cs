using System;

namespace M8Device
{
	#region SocketArgs Class

	// SocketArgs
	// contains the relevant information of a socket message
	// it combines the message id with its size and data
	public class SocketArgs : EventArgs
	{
		private int msgId;
		private int dataSize;
		private Byte[] data;

		public int MsgId {
			get {
				return msgId;
			}
		}
		public int DataSize {
			get {
				return dataSize;
			}
		}
		public Byte[] Data {
			get {
				return data;
			}
		}

		/// <summary>
		/// Stores the values as given; dataSize is not checked against data.Length, and the array
		/// is kept by reference, so later changes to it show here.
		/// </summary>
		public SocketArgs(int msgId, int dataSize, Byte[] data)
		{
			this.msgId = msgId;
			this.dataSize = dataSize;
			this.data = data;
		}
	}

	#endregion
}

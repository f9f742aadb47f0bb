using System;
using System.Linq;
using System.Text;
using System.Threading;
using M8Device;
using Xunit;

namespace PriviZoTests.M8Device
{
    public class LinkTests
    {
        [Fact]
        public void RequestIsFramedAndMatchedToItsReplyWhilePushesGoToSocketMessage()
        {
            using (FakePhone phone = new FakePhone())
            {
                ManualResetEvent pushed = new ManualResetEvent(false);
                byte[] request = null;
                SocketMessage.DBEventArgs notice = null;
                SocketMessage.DBNotify onNotify = (sender, args) => { notice = args; pushed.Set(); };
                SocketMessage.Instance.ContactNofity += onNotify;
                // Before replying, the answer sends a push with seq 0 and a frame with seq 12345,
                // which no request uses. The link must hand the push to SocketMessage, skip the
                // stray frame and still return the real reply.
                phone.Answers[Function.GetAgentVersion] = payload =>
                {
                    request = payload;
                    ByteWriter push = new ByteWriter();
                    // The test expects this push to surface as a Deleted change whose CeOID is 77.
                    push.Write((int)SocketMessage.MsgID.ContactNofify);
                    push.Write(0x403);
                    push.Write(77);
                    phone.Send(0, 0, push.Buffer);
                    phone.Send(12345, 0, new byte[] { 1, 0, 0, 0 });
                    // The delay makes the push and the stray frame arrive well before the matching
                    // reply.
                    Thread.Sleep(300);
                    ByteWriter reply = new ByteWriter();
                    reply.Write("1.2.3");
                    return new System.Collections.Generic.KeyValuePair<int, byte[]>(0, reply.Buffer);
                };
                try
                {
                    Assert.Equal("1.2.3", FileDevice.GetAppVersion(@"\Windows\a.exe"));
                    Assert.True(pushed.WaitOne(5000));
                    Assert.Equal(SocketMessage.DBChangeType.Deleted, notice.Type);
                    Assert.Equal(77, notice.CeOID);
                    // The request is a byte length and then the UTF-16 path. "\Windows\a.exe" has
                    // 14 characters, which gives 28 bytes.
                    byte[] expected = BitConverter.GetBytes(28).Concat(Encoding.Unicode.GetBytes(@"\Windows\a.exe")).ToArray();
                    Assert.Equal(expected, request);

                    // The show mode goes out as its Win32 value (SW_SHOWMAXIMIZED is 3).
                    phone.Answers[Function.ShellFile] = payload => { request = payload; return new System.Collections.Generic.KeyValuePair<int, byte[]>(0, BitConverter.GetBytes(1)); };
                    Assert.True(FileDevice.Shell(@"\Windows\a.exe", string.Empty, FileDevice.ShowFlags.SW_SHOWMAXIMIZED));
                    // The show mode is the last int of the request payload.
                    Assert.Equal(3, BitConverter.ToInt32(request, request.Length - 4));
                }
                finally
                {
                    // SocketMessage is a singleton shared with other tests, so the handler is
                    // removed even when an assert fails.
                    SocketMessage.Instance.ContactNofity -= onNotify;
                }
            }
        }

        [Fact]
        public void ByteWriterAndByteReaderRoundTripEveryType()
        {
            ByteWriter writer = new ByteWriter();
            writer.Write(-5);
            writer.Write(true);
            writer.Write("联系人 a");
            writer.Write((string)null);
            writer.Write(new byte[] { 9, 8 });
            writer.Write(new DateTime(2009, 3, 4, 5, 6, 7));
            writer.Write(1);
            writer.Write(2);
            byte[] data = writer.Buffer;

            // Reads do not mirror the writes. The bool reads back as int 1, the null string as
            // empty, and the DateTime as a "yyyy-MM-dd HH:mm:ss" string. The ints 1 and 2 read
            // back as one little-endian UInt64.
            ByteReader reader = new ByteReader(ref data);
            Assert.Equal(-5, reader.ReadInt32());
            Assert.Equal(1, reader.ReadInt32());
            Assert.Equal("联系人 a", reader.ReadString());
            Assert.Equal(string.Empty, reader.ReadString());
            Assert.Equal(new byte[] { 9, 8 }, reader.ReadByteArray());
            Assert.Equal("2009-03-04 05:06:07", reader.ReadString());
            Assert.Equal(((ulong)2 << 32) | 1, reader.ReadUInt64());
            Assert.True(reader.IsEnd);
            Assert.Equal(data.Length, reader.ReadedPosition);
            // Reading past the end throws rather than returning a default.
            Assert.ThrowsAny<Exception>(() => reader.ReadInt32());
        }
    }
}

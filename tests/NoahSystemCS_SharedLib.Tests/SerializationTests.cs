/*
 * Checks that the message types survive both serializers used for transport. A system command
 * carrying a mixed object array goes through BinaryFormatter and must come back with every value
 * in place. A patient goes through XmlSerializer and must be written under short element names and
 * read back whole.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Linq;
using System.Xml.Serialization;
using NoahDataInterfacesExt;
using NoahDataObjects;
using NoahSystemCS_SharedLib;
using Xunit;

namespace NoahSystemCS_SharedLib.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Serializes into memory and reads the same stream back. Rewinding to position 0 in
        /// between is needed, because otherwise Deserialize would start at the end of the written
        /// data.
        /// </summary>
        private static T BinaryRoundTrip<T>(T value)
        {
            var formatter = new BinaryFormatter();
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void CommandWithRequestsComesBackWholeFromBinary()
        {
            var lastMod = new DateTime(2020, 1, 2, 3, 4, 5);
            // Every object in Data must be serializable for the binary round trip to work,
            // including the FastView held inside the action.
            var command = new Noah4SystemCommand
            {
                SkipSendEvent = true,
                Data = new object[]
                {
                    new Noah4Action { ID = 5, FastView = new FastView(), ActionGroupGUID = Guid.NewGuid() },
                    new CfgScopeValues("scope", new List<byte[]> { new byte[] { 1, 2 } }, new List<int> { 9 }, new List<DateTime> { lastMod }),
                    new SystemLevelFileValues("notes.xml", 3, 2, new byte[] { 7, 8, 9 }),
                    new Noah4ValidateUserReply()
                }
            };

            Noah4SystemCommand back = BinaryRoundTrip(command);

            var data = (object[])back.Data;
            Assert.True(back.SkipSendEvent);
            var action = (Noah4Action)data[0];
            Assert.Equal(5, action.ID);
            Assert.NotNull(action.FastView);
            // The GUID is random, so it is compared with the one in the original command, not with
            // a constant.
            Assert.Equal(((Noah4Action)((object[])command.Data)[0]).ActionGroupGUID, action.ActionGroupGUID);
            var scope = (CfgScopeValues)data[1];
            Assert.Equal("scope", scope.Scope);
            Assert.Equal(new byte[] { 1, 2 }, scope.Values[0]);
            Assert.Equal(new[] { 9 }, scope.Ids);
            Assert.Equal(new[] { lastMod }, scope.LastModificationDateTime);
            var chunk = (SystemLevelFileValues)data[2];
            // The constructor arguments map in order: "notes.xml" to FileName, 3 to Chuncks, 2 to
            // ChunckNo, and the bytes to Chunck.
            Assert.Equal(new object[] { "notes.xml", 3, 2 }, new object[] { chunk.FileName, chunk.Chuncks, chunk.ChunckNo });
            Assert.Equal(new byte[] { 7, 8, 9 }, chunk.Chunck);
            // The reply is built without arguments, and Failure, the enum's value 0, must come
            // back.
            Assert.Equal(ValidateUserResult.Failure, ((Noah4ValidateUserReply)data[3]).Result);
        }

        [Fact]
        public void PatientTravelsAsXmlUnderShortElementNames()
        {
            var patient = new Noah4Patient { FirstName = "Ann", LastName = "Lee", BirthDate = new DateTime(1970, 1, 2), UserID = 3 };
            var serializer = new XmlSerializer(typeof(Noah4Patient));
            var writer = new StringWriter();
            serializer.Serialize(writer, patient);

            XElement xml = XElement.Parse(writer.ToString());
            // The long field names are written as FN, LN and BD, so readers on the other side must
            // use these names.
            Assert.Equal("Ann", (string)xml.Element("FN"));
            Assert.Equal("Lee", (string)xml.Element("LN"));
            // The explicit conversion parses the element text as an XML date, so BirthDate must be
            // written in that form.
            Assert.Equal(new DateTime(1970, 1, 2), (DateTime)xml.Element("BD"));
            Assert.Null(xml.Element("FirstName"));

            var back = (Noah4Patient)serializer.Deserialize(new StringReader(writer.ToString()));
            // UserID has no element checked above, but it must still come back as 3.
            Assert.Equal(new object[] { "Ann", "Lee", patient.BirthDate, 3 }, new object[] { back.FirstName, back.LastName, back.BirthDate, back.UserID });
        }
    }
}

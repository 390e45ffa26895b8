using System;
using System.IO;
using NUnit.Framework;

namespace CalreRen.JpegData.Tests {
	
	[TestFixture]
	public class XmpReaderTests {
		
		/// <summary>
		/// Passes only if constructing XmpReader throws InvalidDataException with exactly the
		/// message "Image stream is empty.".
		/// </summary>
		[Test]
		public void TestEmptyStreamThrowsException() {
			
			const string filePath="c:\\temp\\testFile.jpg";
			// OpenOrCreate keeps any existing content, so the stream is empty only if the file is
			// new or already empty.
			using (Stream stream=new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.Write)) {
				var ex=Assert.Throws<InvalidDataException>(() => new XmpReader(stream));
				Assert.AreEqual("Image stream is empty.", ex.Message);
			}
		}

		[Test]
		public void TestDateTaken() {
			
			// XMP is stored in APP1
			string filePath=Path.Combine(Environment.CurrentDirectory, @"..\..\TestImages/Parade001.jpg");
			using (Stream stream=new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
				var xmpReader=new XmpReader(stream);
				// Depends on the sample photo's embedded metadata.
				Assert.AreEqual(new DateTime(2007, 11, 11, 12, 06, 05), xmpReader.DateTaken);
			}
		}

		[Test]
		public void TestRights() {
			
			// XMP is stored in APP1
			string filePath=Path.Combine(Environment.CurrentDirectory, @"..\..\TestImages/Parade001.jpg");
			using (Stream stream=new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
				var xmpReader=new XmpReader(stream);
				// Marked is compared as the string "True", not a bool.
				Assert.AreEqual("True", xmpReader.Marked);
			}
		}
	}
}

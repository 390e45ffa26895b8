using System;
using System.IO;
using NUnit.Framework;

namespace CalreRen.JpegData.Tests {
	
	[TestFixture]
	public class IptcReaderTests {
		
		[Test]
		public void TestCityAndCreator() {
			
			// IPTC-IIM is stored in APP13
			string filePath=Path.Combine(Environment.CurrentDirectory, @"..\..\TestImages/Parade001.jpg");
			using (Stream stream=new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
				var iptcReader=new IptcReader(stream);
				// Creator is the By-line, which differs from the Credit "Example Press".
				Assert.AreEqual("Springfield", iptcReader.City);
				Assert.AreEqual("Jane Roe", iptcReader.Creator);
				// The photo has no Province/State field.
				Assert.IsNull(iptcReader.State);
			}
		}
	}
}

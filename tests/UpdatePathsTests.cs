/*
 * Runs the UpdatePaths installer with Path, Username and Companyname set in its install context,
 * then reads the config file beside its assembly to check the four appSettings values it wrote.
 * The file's text is saved first and written back in the finally block, so later tests see the
 * config unchanged even if an assertion fails.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Xml;
using Xunit;

namespace RALVAVO.Tests
{
	public class UpdatePathsTests
	{
		[Fact]
		public void InstallRewritesTheFourKeysOfTheProgramsConfig()
		{
			string config = typeof(UpdatePaths).Assembly.Location + ".config";
			string original = File.ReadAllText(config);
			try
			{
				UpdatePaths installer = new UpdatePaths();
				installer.Context = new InstallContext();
				installer.Context.Parameters["Path"] = "/opt/Plant A/";
				installer.Context.Parameters["Username"] = "Ann";
				installer.Context.Parameters["Companyname"] = "Acme";
				installer.Install(new Hashtable());

				XmlDocument doc = new XmlDocument();
				doc.Load(config);
				// Looks up the value attribute of the appSettings add element for the given key.
				Func<string, string> value = key => doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']/@value").Value;
				// The Path parameter is placed in front of each file name as given, trailing slash
				// and space included.
				Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=/opt/Plant A/DB\\ORESTdata.mdb", value("connstr"));
				Assert.Equal("/opt/Plant A/RALVAVOManual.pdf", value("helpfile"));
				Assert.Equal("Ann", value("username"));
				Assert.Equal("Acme", value("companyname"));
			}
			finally
			{
				File.WriteAllText(config, original);
			}
		}
	}
}

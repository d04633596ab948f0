using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;
using System.Xml;
using System.Security.Permissions;
using System.Security;
using System.IO;

namespace RALVAVO
{
	/// <summary>
	/// RunInstaller(true) lets the setup project find and run this class as a custom action.
	/// </summary>
	[RunInstaller(true)]
	public class UpdatePaths : System.Configuration.Install.Installer
	{
		private System.ComponentModel.Container components;

		public UpdatePaths()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
				if (disposing && components != null) 
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

  	#region Component Designer generated code
  	/// <summary>
  	/// Required method for Designer support - do not modify 
  	/// the contents of this method with the code editor.
  	/// </summary>
  	private void InitializeComponent()
  		{
				this.components = new System.ComponentModel.Container();
  		}
  		#endregion
		#endregion
    	
		/// <summary>
		/// Keys missing from appSettings are left out silently, and keys appearing twice are all
		/// set.
		/// </summary>
		public override void Install(IDictionary stateSaver) 
		{
      // The base install runs first so a failure there stops before the config file is rewritten.
      base.Install(stateSaver);
      
      //Get the path for RALVAVO from the Setup project
      string inpath = Context.Parameters["Path"];
      //Get the username from the setup wizard
      string inusername = Context.Parameters["Username"];    	
      //Get the company from the setup wizard
   	  string incompanyname = Context.Parameters["Companyname"];    	

   	  
    
    	//Create an instance of the executing assembly (RALVAVO.exe)
    	Assembly assem = Assembly.GetExecutingAssembly();
    	//Create a new FileInfo object with the full path to the file
    	FileInfo fi = new FileInfo(assem.Location + ".config");
    	//Create a new XMLDocument object
    	XmlDocument doc = new XmlDocument();
    	// With no resolver, external DTDs and entities in the config file are not fetched while
    	// loading.
    	doc.XmlResolver = null;
    	//Load the doc variable with the path to the file
    	doc.Load(fi.FullName);
    	//Create a select node to the key in the appSettings where the path is stored
    	XmlNodeList nodes = 
    	doc.SelectNodes("/configuration/appSettings/add");
 
     	//Check to see if the key value matches "connstr"
    	foreach(XmlNode n in nodes) 
    	{ 
    	// Each add element is assumed to carry both key and value attributes; one without them
    	// makes the indexer return null and the install fails with a NullReferenceException.
    	if (n.Attributes["key"].Value == "connstr") 
    	{
    	// Paths are joined by plain concatenation, so inpath must already end with a backslash;
    	// "C:\App\" gives "C:\App\DB\ORESTdata.mdb".
    	n.Attributes["value"].Value = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + inpath +"DB\\ORESTdata.mdb"; 
    	} 
   		if (n.Attributes["key"].Value == "helpfile") 
    	{
    	n.Attributes["value"].Value = inpath + "RALVAVOManual.pdf"; 
    	} 
   		if (n.Attributes["key"].Value == "username") 
    	{
    	n.Attributes["value"].Value = inusername; 
    	} 
   		if (n.Attributes["key"].Value == "companyname") 
    	{
    	n.Attributes["value"].Value = incompanyname; 
    	} 

   		}
    
    	//Save the document
    	doc.Save(fi.FullName);

	}
	}
}

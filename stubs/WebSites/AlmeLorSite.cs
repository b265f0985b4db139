// Stand-in for the problem-report page of the client's web site (www.almelor.example/bugreport.aspx):
// each report posted as the form field "report" is stored as one file in <data>/reports/. The
// update information file, its download and the home-page notice are plain files under
// <data>/sites/www.almelor.example/.
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace WebSites
{
	public class AlmeLorSite
	{
		private Program program;
		private object storeLock = new object();

		public AlmeLorSite(Program program)
		{
			this.program = program;
		}

		public string ReportsFolder
		{
			get { return Path.Combine(program.Folder, "reports"); }
		}

		public Response Report(Request request)
		{
			if (request.Method != "POST")
				return new Response(405, "text/plain", "Reports are posted");
			string report = request.Form["report"];
			if (report == null || report.Length == 0)
				return new Response(400, "text/plain", "No report was posted");
			string name;
			lock (storeLock)
			{
				Directory.CreateDirectory(ReportsFolder);
				string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture);
				int number = 1;
				while (File.Exists(Path.Combine(ReportsFolder, name = stamp + "-" + number + ".xml")))
					number++;
				File.WriteAllText(Path.Combine(ReportsFolder, name), report, Encoding.UTF8);
			}
			return new Response(200, "text/plain", "Report " + name + " received, " + report.Length + " characters");
		}
	}
}

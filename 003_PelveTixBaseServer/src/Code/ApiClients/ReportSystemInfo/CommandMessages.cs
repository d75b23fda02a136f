/*
 * Defines data shapes for reporting system info: string dictionaries of settings and versions, and
 * a result that holds the sent contracts, their JSON text and a list of errors.
 */
using PelveTix.Base.Core.Data;

namespace PelveTix.Base.Server.Code.ApiClients.ReportSystemInfo {
	public class SystemConfigurationSettingsList {
		public Dictionary<string, string> Settings { get; set; }
	}

	public class VersionList {
		public Dictionary<string, string> Versions { get; set; }
	}
	public class ReportSendInfoResult {
		public ReportSendInfoResult() {
			Errors = new List<string>();
		}
		public List<string> Errors { get; set; }
		
		public Auth.Client.Models.CommandMessageWebContract CommandMessageWebContract { get; set; }
		public Auth.Client.Models.ReportInfos.ReportSystemInfoContract ReportSystemInfoContract { get; set; }
		public string ReportSystemInfoContractAsJson { get; set; }

		/// <summary>
		/// Success means no errors were added, so a newly constructed result with its empty list
		/// counts as successful.
		/// </summary>
		public bool IsSuccess {
			get { return Errors.Count == 0; }
		}
	}
}

using System;

namespace Converter.ExcelApp.Models
{
    /// <summary>
    /// The record of one submission to Digipoort, appended to the submission file as JSON.
    /// </summary>
    public class Submission
    {
        public string Kenmerk { get; set; }
        public string AanleverKenmerk { get; set; }
        public string FileName { get; set; }
        public DateTime SubmissionTime { get; set; }
        public bool TestEnvironment { get; set; }
        public bool VerzamelCertificaat { get; set; }
    }
}

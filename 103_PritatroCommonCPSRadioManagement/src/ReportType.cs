/*
 * Pairs a report's name with its path; the constructor sets both, and both stay writable
 * afterwards.
 */
using System;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ReportType
    {
        public String Name { get; set; }
        public String Path { get; set; }

        public ReportType(String name, String path)
        {
            this.Name = name;
            this.Path = path;
        }
    }
}

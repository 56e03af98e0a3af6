/*
 * Derives a build date and a "major.minor" version string once, in the static constructor, from
 * the executing assembly's version numbers.
 */
using System;
using System.Reflection;

namespace InsightJsonConverter
{
    static class AssemblyCreationDate
    {
        public static readonly DateTime buildDate;
        public static readonly string Version;

        static AssemblyCreationDate()
        {
            System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
            // Build counts days and MinorRevision counts two-second steps, so Build 10 with
            // MinorRevision 100 adds 10 days and 200 seconds to the base date.
            buildDate = new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.MinorRevision * 2);
            Version = string.Format("{0}.{1}", version.Major, version.Minor);
        }
    }
}

/*
 * Defines the log message types a deployment build reports, plus the small data holders they show.
 * Each LogMessage subclass describes its child rows for a hierarchical view in three ways:
 * RelationCount says how many relations there are, GetRelationName and GetRelationDisplayName name
 * each one, and GetDetailList returns its rows for a given relation index. The same data is also
 * written out as XML through GetSpecificExportXML and as plain text through GetExportLegacyString.
 * BuildInfo supplies one build's figures to the image messages, and PatchCompleteLogMessage
 * extends the image message with a second, dependent build. System information is first gathered
 * as key/value pairs in SystemInformationElements and copied into a message when that message is
 * built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.IO;

namespace DeploymentUtilityUtil
{
    public class BuildInfo
    {
        /// <summary>
        /// A TimeSpan tick is 100 ns, so one millisecond is 10,000 ticks.
        /// </summary>
        private const int TICKS_PER_MILLISECOND = 10000;

        public string Description { get; set; }

        public string DeploymentVersion { get; set; }

        public string InstallerVersion { get; set; }

        public string ImageDirectory { get; set; }

        public string InstallerDirectory { get; set; }

        public DateTime BuildTime { get; set; }

        public TimeSpan BuildTimeSpan { get; set; }

        /// <summary>
        /// Raw installer size in bytes. It is exported as is, while InstallerSize formats it for
        /// display.
        /// </summary>
        public float mInstallerSizeBytes = 0;

        /// <summary>
        /// Divides by 1024 at most three times, each time only while the value is still above
        /// 10240, so the shown number stays fairly large before the unit changes. For example,
        /// 5,000,000 bytes is above 10240, so it becomes 4882.8125 and "KB"; that is not above
        /// 10240, so it stops and shows about 4882.813 KB. The digit grouping follows the current
        /// culture. Values of 10240 or less stay in bytes.
        /// </summary>
        public string InstallerSize
        {
            get
            {
                int multiplier = 1024 * 10;
                string suffix = "bytes";

                float size = mInstallerSizeBytes;
                if (size > multiplier)
                {
                    size /= 1024;
                    suffix = "KB";
                }
                if (size > multiplier)
                {
                    size /= 1024;
                    suffix = "MB";
                }

                if (size > multiplier)
                {
                    size /= 1024;
                    suffix = "GB";
                }

                return string.Format("{0:N3} {1}", size, suffix);
            }
        }

        /// <summary>
        /// Converts the millisecond duration to ticks. For example, 1500 ms gives 15,000,000 ticks,
        /// which is 1.5 seconds.
        /// </summary>
        public BuildInfo(string description, string deploymentVersion, string installerVersion, string imageDirectory, string installerDirectory, DateTime buildTime, long buildTimeSpanInMillis, float installerSizeBytes)
        {
            Description = description;
            DeploymentVersion = deploymentVersion;
            InstallerVersion = installerVersion;
            ImageDirectory = imageDirectory;
            InstallerDirectory = installerDirectory;
            BuildTime = buildTime;
            BuildTimeSpan = new TimeSpan(buildTimeSpanInMillis * TICKS_PER_MILLISECOND);
            try
            {
                mInstallerSizeBytes = installerSizeBytes;
            }
            catch (Exception)
            {
                mInstallerSizeBytes = 0;
            }
        }

        /// <summary>
        /// Builds an element named by the caller, so the same layout can be used for both the
        /// current and the dependent build. The image directory is a child element, and version,
        /// time and span are attributes. The installer child is added only when InstallerDirectory
        /// has at least one character, and it records the raw byte size rather than the formatted
        /// one.
        /// </summary>
        internal XElement GetExportXML(XNamespace ts, string name)
        {
            XElement retval = new XElement(ts + name,
                                new XElement(ts + "image_directory", ImageDirectory),
                                new XAttribute("deployment_version", DeploymentVersion),
                                new XAttribute("build_time", BuildTime),
                                new XAttribute("build_time_span", BuildTimeSpan));

            if (InstallerDirectory.Length > 0)
            {
                retval.Add(new XElement(ts + "installer",
                                    new XElement(ts + "installer_directory", InstallerDirectory),
                                    new XAttribute("installer_version", InstallerVersion),
                                    new XAttribute("installer_size", mInstallerSizeBytes)));
            }


            return retval;
        }
    }

    /// <summary>
    /// Reports a finished full image build with three relations, indexed 0 to 2: build info,
    /// included files and included installers. Both GetRelationName and GetDetailList use the same
    /// Count() &gt; 0 test, so an empty relation gets the generic AdditionalDataListLevel name
    /// together with a one-row list holding a translated "none" message.
    /// </summary>
    public class ImageCompleteLogMessage : LogMessage, IXMLSummaryProvider
    {
        /// <summary>
        /// Column 0 of the files relation holds the file path. The tooltip and edit value use it.
        /// </summary>
        private const int COLUMN_FILES_PATH = 0;

        protected const int RELATION_INDEX_SUMMARY = 0;
        protected const int RELATION_INDEX_FILES = 1;
        protected const int RELATION_INDEX_INSTALLERS = 2;

        public BuildInfo CurrentBuildInfo { get; set; }

        public IEnumerable<ImageFileInfo> IncludedFiles { get; set; }

        public IEnumerable<ImageInstallerInfo> IncludedInstallers { get; set; }

        /// <summary>
        /// Both collections start out empty, so the Count() checks in the other members never meet
        /// null when the caller passes null arrays. Non-null arrays are copied into new lists.
        /// </summary>
        public ImageCompleteLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, BuildInfo currentBuildInfo,
                ImageFileInfo[] includedFiles, ImageInstallerInfo[] includedInstallers)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            CurrentBuildInfo = currentBuildInfo;
            IncludedFiles = new List<ImageFileInfo>();
            IncludedInstallers = new RelationList<ImageInstallerInfo>();
            if (includedFiles != null)
            {
                IncludedFiles = new List<ImageFileInfo>(includedFiles);
            }

            if (includedInstallers != null)
            {
                IncludedInstallers = new RelationList<ImageInstallerInfo>(includedInstallers);
            }
        }

        public override bool HasChildren { get { return true; } }

        public override int RelationCount { get { return 3; } }

        public virtual string DeploymentTypeXMLTag { get { return "full_distribution"; } }

        public override string GetRelationDisplayName(int relationIndex)
        {
            switch (relationIndex)
            {
                case RELATION_INDEX_SUMMARY:
                    return "RELATION_BUILD_INFO";
                case RELATION_INDEX_FILES:
                    return "RELATION_INCLUDED_FILES";
                case RELATION_INDEX_INSTALLERS:
                    return "RELATION_INCLUDED_INSTALLERS";
                default:
                    return string.Empty;
            }
        }

        public override string GetRelationName(int relationIndex)
        {
            switch (relationIndex)
            {
                case RELATION_INDEX_SUMMARY:
                    return "BuildInfoLevel";
                case RELATION_INDEX_FILES:
                    // Must agree with the case in GetDetailList. The level name chosen here has to
                    // match the kind of rows returned there, either file infos or a single string.
                    if (IncludedFiles.Count() > 0)
                    {
                        return "IncludedFilesLevel";
                    }
                    return "AdditionalDataListLevel";
                case RELATION_INDEX_INSTALLERS:
                    if (IncludedInstallers.Count() > 0)
                    {
                        return "InstallersLevel";
                    }
                    return "AdditionalDataListLevel";
                default:
                    return string.Empty;
            }
        }

        public override System.Collections.IList GetDetailList(int relationIndex)
        {
            switch (relationIndex)
            {
                case RELATION_INDEX_SUMMARY:
                    // The summary relation always shows exactly one row, the current build.
                    return new List<BuildInfo>(1) { CurrentBuildInfo };
                case RELATION_INDEX_FILES:
                    if (IncludedFiles.Count() > 0)
                    {
                        // The cast needs the stored collection to implement IList. This holds for
                        // the List and RelationList instances the constructors create, but not for
                        // every IEnumerable that could be assigned to the property.
                        return (System.Collections.IList)IncludedFiles;
                    }
                    return new List<String>() { DeploymentUtilityHelper.Translate("DEPLOYMENT_CONTAINS_NO_FILES") };
                case RELATION_INDEX_INSTALLERS:
                    if (IncludedInstallers.Count() > 0)
                    {
                        return (System.Collections.IList)IncludedInstallers;
                    }
                    return new List<String>() { DeploymentUtilityHelper.Translate("DEPLOYMENT_CONTAINS_NO_INSTALLERS") };
                default:
                    // Indexes outside 0 to 2 give no list.
                    return null;
            }
        }

        /// <summary>
        /// Gives two labelled locations, the image directory and the installer directory. The
        /// labels are translated each time this is read.
        /// </summary>
        public override IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                string directory = DeploymentUtilityHelper.Translate("TYPE_IMAGE_DIRECTORY");
                string installer = DeploymentUtilityHelper.Translate("TYPE_INSTALLER_DIRECTORY");
                return new LocationPath[] { new LocationPath(directory, CurrentBuildInfo.ImageDirectory),
                                            new LocationPath(installer, CurrentBuildInfo.InstallerDirectory) };
            }
        }

        /// <summary>
        /// The current build always goes first under build_summary_info. The file and installer
        /// lists are added only when they have entries, so an empty list leaves no empty element
        /// behind.
        /// </summary>
        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            XElement retval = new XElement(ts + "build_summary_info", CurrentBuildInfo.GetExportXML(ts, "current_build_info"));
            if (IncludedFiles.Count() > 0)
            {
                XElement filesXML = DeploymentUtilityHelper.ListToXML(IncludedFiles, ts, "included_files");
                retval.Add(filesXML);
            }
            if (IncludedInstallers.Count() > 0)
            {
                XElement installersXML = DeploymentUtilityHelper.ListToXML(IncludedInstallers, ts, "included_installers");
                retval.Add(installersXML);
            }
            return retval;
        }

        /// <summary>
        /// Virtual so that subclasses can append attributes. The deployment_type value comes from
        /// DeploymentTypeXMLTag, which the patch subclass overrides.
        /// </summary>
        public virtual IEnumerable<XAttribute> GetSummaryInformation()
        {
            return new XAttribute[] {
                    new XAttribute("deployment_type", this.DeploymentTypeXMLTag),
                    new XAttribute("deployment_version", this.CurrentBuildInfo.DeploymentVersion),
                    new XAttribute("build_time", this.CurrentBuildInfo.BuildTime)};
        }

        public override string GetExportLegacyString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(DeploymentUtilityHelper.Translate("FULL_DISTRIBUTION_HEADER"));     
            // The seven arguments are passed in a fixed order that the translated BUILD_SUMMARY
            // template has to match. InstallerSize is the formatted text, not the raw byte count.
            builder.Append(DeploymentUtilityHelper.Translate("BUILD_SUMMARY", CurrentBuildInfo.DeploymentVersion, CurrentBuildInfo.BuildTime, CurrentBuildInfo.BuildTimeSpan, CurrentBuildInfo.ImageDirectory,
                                                              CurrentBuildInfo.InstallerVersion, CurrentBuildInfo.InstallerDirectory, CurrentBuildInfo.InstallerSize));

            return builder.ToString();
        }

        /// <summary>
        /// Only cells in the path column of a non-empty files relation get a tooltip. rowIndex must
        /// then lie from 0 to count − 1, because ToList() copies the collection and is indexed
        /// directly.
        /// </summary>
        public override string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
        {
            if (relationIndex == RELATION_INDEX_FILES && IncludedFiles.Count() > 0 && colIndex == COLUMN_FILES_PATH)
            {
                return this.IncludedFiles.ToList()[rowIndex].Path;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Follows the same rule as the tooltip, but returns null instead of an empty string for
        /// cells with no edit value.
        /// </summary>
        public override string GetChildEditValue(int relationIndex, int rowIndex, int colIndex)
        {
            if (relationIndex == RELATION_INDEX_FILES && IncludedFiles.Count() > 0 && colIndex == COLUMN_FILES_PATH)
            {
                return this.IncludedFiles.ToList()[rowIndex].Path;
            }
            return null;
        }
    }

    /// <summary>
    /// Reports a patch build. It adds the build the patch depends on and uses patch-specific file
    /// and installer records. Their inclusion states drive the text export.
    /// </summary>
    public class PatchCompleteLogMessage : ImageCompleteLogMessage
    {
        private const int COLUMN_FILES_PATH = 0;
        private const int COLUMN_FILES_SOURCE_MOD_DATE = 1;

        public BuildInfo DependentBuildInfo { get; set; }

        public override string DeploymentTypeXMLTag { get { return "patch_distribution"; } }

        /// <summary>
        /// The base constructor receives nulls and so sets up empty lists, which are then replaced
        /// right away. From then on every item in IncludedFiles and IncludedInstallers is a
        /// PatchFileInfo or a PatchInstallerInfo, and the casts further down rely on that.
        /// </summary>
        public PatchCompleteLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion,
                BuildInfo dependentBuildInfo, BuildInfo currentBuildInfo, PatchFileInfo[] patchFiles, PatchInstallerInfo[] patchInstallers)
            : base(severity, code, message, context, phase, deploymentVersion, currentBuildInfo, null, null)
        {
            DependentBuildInfo = dependentBuildInfo;
            IncludedFiles = new RelationList<PatchFileInfo>(patchFiles);
            IncludedInstallers = new RelationList<PatchInstallerInfo>(patchInstallers);
        }

        /// <summary>
        /// Only the files relation gets its own level name. The summary and installer names come
        /// from the base class.
        /// </summary>
        public override string GetRelationName(int relationIndex)
        {
            if (relationIndex == RELATION_INDEX_FILES)
            {
                if (IncludedFiles.Count() > 0)
                {
                    return "PatchFilesLevel";
                }
                return "AdditionalDataListLevel";
            }
            return base.GetRelationName(relationIndex);
        }

        public override System.Collections.IList GetDetailList(int relationIndex)
        {
            switch (relationIndex)
            {
                case RELATION_INDEX_SUMMARY:
                    // The summary relation shows two rows, the current build first and then the
                    // dependent build. The capacity argument of 1 is only a starting size; the
                    // list grows to hold both.
                    return new List<BuildInfo>(1) { CurrentBuildInfo, DependentBuildInfo };
                case RELATION_INDEX_FILES:
                    if (IncludedFiles.Count() > 0)
                    {
                        return (System.Collections.IList)IncludedFiles;
                    }
                    return new List<String>() { DeploymentUtilityHelper.Translate("DEPLOYMENT_CONTAINS_NO_FILES") };
                case RELATION_INDEX_INSTALLERS:
                    if (IncludedInstallers.Count() > 0)
                    {
                        return (System.Collections.IList)IncludedInstallers;
                    }
                    return new List<String>() { DeploymentUtilityHelper.Translate("DEPLOYMENT_CONTAINS_NO_INSTALLERS") };
                default:
                    // Unknown indexes go to the base method, which returns null for them.
                    return base.GetDetailList(relationIndex);
            }
        }


        /// <summary>
        /// Adds one location for each patch file to the base's two directory locations. Union drops
        /// any entry that equals an earlier one under LocationPath's equality.
        /// </summary>
        public override IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                List<LocationPath> filepaths = new List<LocationPath>();

                foreach (PatchFileInfo file in this.IncludedFiles)
                {
                    filepaths.Add(new LocationPath(file.Path));
                }

                return base.LocationPaths.Union(filepaths);
            }
        }

        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            // Starts from the base build_summary_info element and adds dependent_build_info as its
            // last child.
            XElement retval = (XElement)base.GetSpecificExportXML(ts);
            retval.Add(DependentBuildInfo.GetExportXML(ts, "dependent_build_info"));
            return retval;
        }

        public override IEnumerable<XAttribute> GetSummaryInformation()
        {
            // Gives the three base attributes followed by dependent_version.
            return base.GetSummaryInformation().Concat(new XAttribute[] { new XAttribute("dependent_version", this.DependentBuildInfo.DeploymentVersion) });
        }


        /// <summary>
        /// Yields each matching path with a tab in front, one per output line. The query is lazy
        /// and runs again each time it is enumerated.
        /// </summary>
        private IEnumerable<string> GetFilePathsByInclusionState(FilePatchInclusionState inclusionState)
        {
            return from file in this.IncludedFiles.Cast<PatchFileInfo>() where file.InclusionState == inclusionState select "\t" + file.Path;
        }

        /// <summary>
        /// Writes one section: the "some files" header followed by the paths joined by newlines, or
        /// else the "no files" header alone. Either way it ends with a newline, so the next section
        /// starts on its own line. The query is run twice, once by Any() and once by Join.
        /// </summary>
        private void AddFilesWithInclusionStateToExportString(ref StringBuilder builder, FilePatchInclusionState inclusionState, string noFilesHeader, string someFilesHeader)
        {
            IEnumerable<string> file_paths_with_inclusion_state = this.GetFilePathsByInclusionState(inclusionState);

            if (file_paths_with_inclusion_state.Any())
            {
                builder.Append(DeploymentUtilityHelper.Translate(someFilesHeader));
                builder.Append(string.Join(Environment.NewLine, file_paths_with_inclusion_state));
            }
            else
            {
                builder.Append(DeploymentUtilityHelper.Translate(noFilesHeader));
            }
            builder.Append(Environment.NewLine);
        }

        /// <summary>
        /// Builds the sections in a fixed order: header, build summary, upgraded installers, then
        /// added, modified and unchanged files. Each section ends with a newline.
        /// </summary>
        public override string GetExportLegacyString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(DeploymentUtilityHelper.Translate("PATCH_HEADER"));
            builder.Append(DeploymentUtilityHelper.Translate("BUILD_SUMMARY", CurrentBuildInfo.DeploymentVersion, CurrentBuildInfo.BuildTime, CurrentBuildInfo.BuildTimeSpan, CurrentBuildInfo.ImageDirectory,
                                                CurrentBuildInfo.InstallerVersion, CurrentBuildInfo.InstallerDirectory, CurrentBuildInfo.InstallerSize));
            builder.Append(Environment.NewLine);

            //add all installer strings
            IEnumerable<string> installer_strings = from installer in IncludedInstallers.Cast<PatchInstallerInfo>() where installer.InclusionState == InstallerInclusionState.Upgraded select "\t" + installer.Name;
            // Only installers whose state is Upgraded are listed here. Installers in any other
            // state appear in no section of this text.
            if (installer_strings.Any())
            {
                builder.Append(DeploymentUtilityHelper.Translate("PATCH_INCLUDED_INSTALLERS"));
                builder.Append(string.Join(Environment.NewLine, installer_strings));
            }
            else
            {
                builder.Append(DeploymentUtilityHelper.Translate("PATCH_DID_NOT_ADD_INSTALLERS"));
            }
            builder.Append(Environment.NewLine);

            //add all files added
            AddFilesWithInclusionStateToExportString(ref builder, FilePatchInclusionState.Added, "PATCH_DID_NOT_ADD_FILES", "PATCH_ADDED_FOLLOWING_FILES");

            //add all files modified
            AddFilesWithInclusionStateToExportString(ref builder, FilePatchInclusionState.Modified, "PATCH_DID_NOT_UPGRADE_FILES", "PATCH_UPGRADING_FOLLOWING_FILES");

            //add all files unchanged
            AddFilesWithInclusionStateToExportString(ref builder, FilePatchInclusionState.Unchanged, "PATCH_DOES_NOT_HAVE_UNCHANGED_FILES", "PATCH_DID_NOT_UPDATE_FOLLOWING_FILES");

            return builder.ToString();
        }

        /// <summary>
        /// Column 1 of a non-empty files relation shows the source modification dates. Every other
        /// cell goes to the base class, which handles the path column. The row is fetched before
        /// the column is checked, so rowIndex must be valid for any column of the files relation.
        /// </summary>
        public override string GetChildToolTip(int relationIndex, int rowIndex, int colIndex)
        {
            if (relationIndex == RELATION_INDEX_FILES && IncludedFiles.Count() > 0)
            {
                PatchFileInfo info = (PatchFileInfo)this.IncludedFiles.ToList()[rowIndex];
                switch(colIndex)
                {
                    case COLUMN_FILES_SOURCE_MOD_DATE:
                        return info.SourceModifiedDatesString;
                    default:
                        break;
                }
            }
            return base.GetChildToolTip(relationIndex, rowIndex, colIndex);
        }
    }

    /// <summary>
    /// Holds the code and text of one error so it can be shown as a single detail row.
    /// </summary>
    class LabVIEWError
    {
        public int ErrorCode { get; set; }
        public string Message { get; set; }

        public LabVIEWError(int errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }
    }

    /// <summary>
    /// Shows one error as its only child relation. The relation index is ignored, so any index
    /// returns the same name and the same single row.
    /// </summary>
    public class ErrorClusterLogMessage : LogMessage
    {
        private LabVIEWError Error { get; set; }

        public override bool HasChildren { get { return true; } }

        public override int RelationCount { get { return 1; } }

        public override string GetRelationDisplayName(int relationIndex)
        {
            return "RELATION_ERROR_CLUSTER_INFORMATION";
        }

        public override string GetRelationName(int relationIndex)
        {
            return "ErrorClusterLevel";
        }

        public override System.Collections.IList GetDetailList(int relationIndex)
        {
            return new List<LabVIEWError>() { this.Error };
        }

        public ErrorClusterLogMessage(LoggingSeverity severity, int code, string message, int labviewCode, string labviewMessage, string context, DeploymentPhase phase, string deploymentVersion)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            Error = new LabVIEWError(labviewCode, labviewMessage);
        }

        /// <summary>
        /// Writes the error as attributes on an unexpected_error element. Any severity or context
        /// belonging to the message itself is left to the base class.
        /// </summary>
        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            return new XElement(ts + "unexpected_error",
                            new XAttribute("error_code", Error.ErrorCode),
                            new XAttribute("message", Error.Message));
        }
    }

    /// <summary>
    /// One title/value pair, shown as a detail row and offered as a single labelled location.
    /// </summary>
    public class SystemInformationElement : EmptyRelationData, ILocationContainer
    {
        public string Title { get; set; }

        public string Value { get; set; }

        public SystemInformationElement(string title, string value)
        {
            Title = title;
            Value = value;
        }

        public IEnumerable<LocationPath> LocationPaths
        {
            get { return new LocationPath[] { new LocationPath(Title, Value) }; }
        }
    }

    public class SystemInformationElements
    {
        /// <summary>
        /// Keyed by title, so each title appears only once.
        /// </summary>
        private Dictionary<string, string> Values { get; set; }

        public SystemInformationElements()
        {
            Values = new Dictionary<string, string>();
        }

        /// <summary>
        /// Adding an existing key replaces its value, so the last value given for a title wins.
        /// </summary>
        public void AddInformation(string key, string value)
        {
            if (Values.ContainsKey(key))
            {
                Values[key] = value;
            }
            else
            {
                Values.Add(key, value);
            }
        }

        /// <summary>
        /// Builds a new list on every read, so changes to it do not affect the dictionary. The rows
        /// follow the dictionary's enumeration order, which Dictionary does not promise to be
        /// insertion order.
        /// </summary>
        public RelationList<SystemInformationElement> Elements
        {
            get
            {
                RelationList<SystemInformationElement> info = new RelationList<SystemInformationElement>();

                foreach (string key in Values.Keys)
                {
                    info.Add(new SystemInformationElement(key, Values[key]));
                }

                return info;
            }
        }
    }


    public class SystemInformationLogMessage : LogMessage
    {
        public RelationList<SystemInformationElement> Details { get; set; }

        public SystemInformationLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, SystemInformationElements summary)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            // Takes a snapshot when constructed. Information added to summary later does not
            // appear in this message.
            Details = summary.Elements;
        }

        /// <summary>
        /// There is only one relation, so the index is ignored.
        /// </summary>
        public override System.Collections.IList GetDetailList(int relationIndex)
        {
            return Details;
        }

        public override bool HasChildren { get { return true; } }

        public override int RelationCount { get { return 1; } }

        public override string GetRelationDisplayName(int relationIndex)
        {
            return "RELATION_SUMMARY_INFORMATION";
        }

        public override string GetRelationName(int relationIndex)
        {
            return "SummaryLevel";
        }

        /// <summary>
        /// Gives one location per element, labelled with the element's title.
        /// </summary>
        public override IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                List<LocationPath> filepaths = new List<LocationPath>();

                foreach (SystemInformationElement element in this.Details)
                {
                    filepaths.Add(new LocationPath(element.Title, element.Value));
                }

                return filepaths;
            }
        }

        /// <summary>
        /// Each element becomes a system_information_element whose text is the value and whose name
        /// attribute is the title.
        /// </summary>
        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            XElement retval = new XElement(ts + "system_information");

            foreach (SystemInformationElement element in Details)
            {
                XElement info = new XElement(ts + "system_information_element",
                                            element.Value,
                                            new XAttribute("name", element.Title));
                retval.Add(info);
            }

            return retval;
        }

        /// <summary>
        /// Writes only the "Title: Value" lines, one per element. Unlike the other messages that
        /// extend the legacy text, it does not include the base text.
        /// </summary>
        public override string GetExportLegacyString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (SystemInformationElement element in Details)
            {
                sb.Append(element.Title + ": " + element.Value + Environment.NewLine);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Records where a step sits: its sequence file, its sequence, and optionally its code module.
    /// </summary>
    public class SequenceLocation : IXMLExportable
    {
        public string SequenceFile { get; set; }

        public string Sequence { get; set; }

        public string Step { get; set; }

        public string CodeModule { get; set; }

        public SequenceLocation(string sequenceFile, string sequence, string step, string codeModule)
        {
            SequenceFile = sequenceFile;
            Sequence = sequence;
            Step = step;
            CodeModule = codeModule;
        }

        /// <summary>
        /// The file, sequence and step elements are always written, even when empty. code_module is
        /// added only when it is neither null nor empty.
        /// </summary>
        public XElement GetExportXML(XNamespace ts)
        {
            XElement retval = new XElement(ts + "file_location_information",
                                        new XElement(ts + "sequence_file", SequenceFile),
                                        new XElement(ts + "sequence", Sequence),
                                        new XElement(ts + "step", Step));
            if (!string.IsNullOrEmpty(CodeModule))
            {
                retval.Add(new XElement(ts + "code_module", CodeModule));
            }
            return retval;
        }
    }

    /// <summary>
    /// Shows one sequence location as its only relation, whatever index is asked for.
    /// </summary>
    public class SequenceLogMessage : LogMessage
    {
        private SequenceLocation MySequenceLocation { get; set; }

        public override bool HasChildren { get { return true; } }

        public override int RelationCount { get { return 1; } }

        public override string GetRelationDisplayName(int relationIndex)
        {
            return "RELATION_SEQUENCE_LOCATION";
        }

        public override string GetRelationName(int relationIndex)
        {
            return "SequenceLocationLevel";
        }

        public override System.Collections.IList GetDetailList(int relationIndex)
        {
            return new List<SequenceLocation>() { this.MySequenceLocation };
        }

        public SequenceLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, SequenceLocation sequenceLocation)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            MySequenceLocation = sequenceLocation;
        }

        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            return MySequenceLocation.GetExportXML(ts);
        }

        public override string GetExportLegacyString()
        {
            // Picks the template by whether a code module is present. The arguments go in the
            // order module, step, sequence, file, or step, sequence, file without a module, and
            // each template's placeholders must follow that order. The location goes on a new line
            // after the base text.
            if (!string.IsNullOrEmpty(MySequenceLocation.CodeModule))
            {
                string locationInfo = DeploymentUtilityHelper.Translate("Module_Step_Sequence_File",
                    MySequenceLocation.CodeModule,
                    MySequenceLocation.Step,
                    MySequenceLocation.Sequence,
                    MySequenceLocation.SequenceFile);
                return base.GetExportLegacyString() + Environment.NewLine + locationInfo;
            }
            else
            {
                string locationInfo = DeploymentUtilityHelper.Translate("ST_SEQ_SF",
                    MySequenceLocation.Step,
                    MySequenceLocation.Sequence,
                    MySequenceLocation.SequenceFile);
                return base.GetExportLegacyString() + Environment.NewLine + locationInfo;
            }
        }

        /// <summary>
        /// Both locations are always returned. The code module entry is included even when its
        /// value is empty.
        /// </summary>
        public override IEnumerable<LocationPath> LocationPaths
        {
            get
            {
                string file = DeploymentUtilityHelper.Translate("TYPE_SEQUENCE_FILE");
                string module = DeploymentUtilityHelper.Translate("TYPE_CODE_MODULE");
                return new LocationPath[] { new LocationPath(file, MySequenceLocation.SequenceFile),
                                        new LocationPath(module, MySequenceLocation.CodeModule) };
            }
        }
    }

    /// <summary>
    /// Carries a tick count and has no child rows. The count is exported only as the tick_count
    /// attribute.
    /// </summary>
    public class BenchmarksLogMessage : LogMessage
    {
        private int TickCount { get; set; }

        public override bool HasChildren { get { return false; } }

        public override int RelationCount { get { return 0; } }

        public BenchmarksLogMessage(LoggingSeverity severity, int code, string message, int tickCount, string context, DeploymentPhase phase, string deploymentVersion)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            TickCount = tickCount;
        }

        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            return new XElement(ts + "benchmarks",
                            new XAttribute("tick_count", TickCount));
        }
    }

    public class AdditionalDetailsMessage : LogMessage
    {
        private String Details { get; set; }

        public override bool HasChildren { get { return true; } }

        public override int RelationCount { get { return 1; } }

        public override string GetRelationDisplayName(int relationIndex)
        {
            return "RELATION_DETAILS";
        }

        public override string GetRelationName(int relationIndex)
        {
            return "DetailsLevel";
        }

        /// <summary>
        /// The relation index is ignored. The single row is the details text.
        /// </summary>
        public override System.Collections.IList GetDetailList(int relationIndex)
        {
            var list = new List<string>();
            list.Add(Details);
            return list;
        }

        public AdditionalDetailsMessage(LoggingSeverity severity, int code, String message, String context, DeploymentPhase phase, String deploymentVersion, String details)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            Details = details;
        }

        /// <summary>
        /// Writes the details as the text content of additional_information.
        /// </summary>
        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            return new XElement(ts + "additional_information", Details);
        }

        /// <summary>
        /// Puts the details on a new line after the base text.
        /// </summary>
        public override String GetExportLegacyString()
        {
            return base.GetExportLegacyString() + Environment.NewLine + Details;
        }
    }


    /// <summary>
    /// Records whether the build succeeded and gives the same build_status attribute to both the
    /// export and the summary.
    /// </summary>
    public class FinishedBuildLogMessage : LogMessage, IXMLSummaryProvider
    {
        public bool Success { get; set; }

        public FinishedBuildLogMessage(LoggingSeverity severity, int code, string message, string context, DeploymentPhase phase, string deploymentVersion, bool success)
            : base(severity, code, message, context, phase, deploymentVersion)
        {
            Success = success;
        }

        /// <summary>
        /// Both callers use this helper, so the export and the summary always agree, showing
        /// "succeeded" when Success is true and "failed" otherwise.
        /// </summary>
        private XAttribute GetBuildStatusAttribute()
        {
            string status = Success ? "succeeded" : "failed";
            return new XAttribute("build_status", status);
        }

        /// <summary>
        /// Returns an attribute rather than an element, which the XObject return type allows.
        /// </summary>
        public override XObject GetSpecificExportXML(XNamespace ts)
        {
            return GetBuildStatusAttribute();
        }

        public IEnumerable<XAttribute> GetSummaryInformation()
        {
            return new[] { GetBuildStatusAttribute() };
        }
    }
}

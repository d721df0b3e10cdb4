// Stand-in for TIA Portal's Openness API (Siemens.Engineering): only the types and members that
// MainForm calls. A project file is read as a plain XML description of its devices and blocks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Siemens.Engineering.HW;
using Siemens.Engineering.HW.Features;
using Siemens.Engineering.SW;
using Siemens.Engineering.SW.Blocks;
using Siemens.Engineering.SW.ExternalSources;

namespace Siemens.Engineering
{
    public enum TiaPortalMode
    {
        WithoutUserInterface
    }

    public enum ExportOptions
    {
        WithDefaults
    }

    public class TiaPortal : IDisposable
    {
        public TiaPortal(TiaPortalMode mode)
        {
            this.Projects = new ProjectComposition();
        }

        public ProjectComposition Projects { get; private set; }

        public void Dispose()
        {
        }
    }

    public class ProjectComposition
    {
        /// <summary>
        /// Reads the project file as XML; a missing or malformed file throws.
        /// </summary>
        public Project Open(FileInfo path)
        {
            XElement root = XDocument.Load(path.FullName).Root;
            return new Project(root.Elements("Device").Select(device => new Device(device)).ToList());
        }
    }

    public class Project
    {
        public Project(List<Device> devices)
        {
            this.Devices = devices;
        }

        public List<Device> Devices { get; private set; }

        public void Close()
        {
        }
    }
}

namespace Siemens.Engineering.HW
{
    public enum DeviceItemClassifications
    {
        None,
        CPU
    }

    public class Device
    {
        public Device(XElement element)
        {
            this.DeviceItems = element.Elements("DeviceItem").Select(item => new DeviceItem(item)).ToList();
        }

        public List<DeviceItem> DeviceItems { get; private set; }
    }

    public class DeviceItem
    {
        private readonly SoftwareContainer _softwareContainer;

        public DeviceItem(XElement element)
        {
            this.Name = (string)element.Attribute("Name");
            this.Classification = (string)element.Attribute("Classification") == "CPU" ? DeviceItemClassifications.CPU : DeviceItemClassifications.None;
            XElement software = element.Element("PlcSoftware");
            if (software != null)
            {
                _softwareContainer = new SoftwareContainer(new PlcSoftware(new PlcBlockUserGroup(software)));
            }
        }

        public string Name { get; private set; }

        public DeviceItemClassifications Classification { get; private set; }

        /// <summary>
        /// Returns null when the item offers no service of that type.
        /// </summary>
        public T GetService<T>() where T : class
        {
            return _softwareContainer as T;
        }
    }
}

namespace Siemens.Engineering.HW.Features
{
    public class SoftwareContainer
    {
        public SoftwareContainer(PlcSoftware software)
        {
            this.Software = software;
        }

        public PlcSoftware Software { get; private set; }
    }
}

namespace Siemens.Engineering.SW
{
    public class PlcSoftware
    {
        public PlcSoftware(PlcBlockUserGroup blockGroup)
        {
            this.BlockGroup = blockGroup;
            this.ExternalSourceGroup = new PlcExternalSourceSystemGroup();
        }

        public PlcBlockUserGroup BlockGroup { get; private set; }

        public PlcExternalSourceSystemGroup ExternalSourceGroup { get; private set; }
    }
}

namespace Siemens.Engineering.SW.ExternalSources
{
    public class PlcExternalSourceSystemGroup
    {
        /// <summary>
        /// Writes the blocks' source into one file; an existing file is not overwritten.
        /// </summary>
        public void GenerateSource(IEnumerable<PlcBlock> plcBlocks, FileInfo sourceFile)
        {
            using (StreamWriter writer = new StreamWriter(new FileStream(sourceFile.FullName, FileMode.CreateNew)))
            {
                foreach (PlcBlock block in plcBlocks)
                {
                    writer.WriteLine(block.Source);
                }
            }
        }
    }
}

namespace Siemens.Engineering.SW.Blocks
{
    public enum ProgrammingLanguage
    {
        LAD,
        FBD,
        STL,
        SCL,
        DB
    }

    /// <summary>
    /// A group of blocks; the root of a PLC's software is one too, read from its PlcSoftware element.
    /// </summary>
    public class PlcBlockUserGroup
    {
        public PlcBlockUserGroup(XElement element)
        {
            this.Name = (string)element.Attribute("Name");
            this.Blocks = element.Elements("Block").Select(block => new PlcBlock(block)).ToList();
            this.Groups = element.Elements("Group").Select(group => new PlcBlockUserGroup(group)).ToList();
        }

        public string Name { get; private set; }

        public List<PlcBlock> Blocks { get; private set; }

        public List<PlcBlockUserGroup> Groups { get; private set; }
    }

    public class PlcBlock
    {
        public PlcBlock(XElement element)
        {
            this.Name = (string)element.Attribute("Name");
            this.ProgrammingLanguage = (ProgrammingLanguage)Enum.Parse(typeof(ProgrammingLanguage), (string)element.Attribute("ProgrammingLanguage"));
            this.Source = element.Value;
        }

        public string Name { get; private set; }

        public ProgrammingLanguage ProgrammingLanguage { get; private set; }

        internal string Source { get; private set; }

        /// <summary>
        /// Writes the block's name, language and source as XML; an existing file is not overwritten.
        /// </summary>
        public void Export(FileInfo path, ExportOptions options)
        {
            using (FileStream stream = new FileStream(path.FullName, FileMode.CreateNew))
            {
                new XElement("Block", new XAttribute("Name", this.Name), new XAttribute("ProgrammingLanguage", this.ProgrammingLanguage), this.Source).Save(stream);
            }
        }

        /// <summary>
        /// Writes the block's source to name.s7dcl in the folder; an existing file is not overwritten.
        /// </summary>
        public void ExportAsDocuments(DirectoryInfo folder, string name)
        {
            using (StreamWriter writer = new StreamWriter(new FileStream(Path.Combine(folder.FullName, name + ".s7dcl"), FileMode.CreateNew)))
            {
                writer.Write(this.Source);
            }
        }
    }
}

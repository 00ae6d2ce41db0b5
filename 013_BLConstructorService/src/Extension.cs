/*
 * Converts a stored configuration into an MVO entry. Only APX configurations convert, carrying
 * their original model number, original codeplug version and options unzipped from XML, and any
 * other configuration yields null.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Constructor.Service
{
    public static class Extension
    {
        public static MVOEntry ToMVOEntry(this Configuration config)
        {
            if (config is APXConfiguration)
            {
                return new ASTROMVOEntry
                {
                    ModelNumber = (config as APXConfiguration).OriginalModelNumber,
                    Version = new BLVersion(config.OrginalCPVersion),
                    Options = Serializer.Deserialize_FromXMLZipString(config.Original_OptionsWithPCI, typeof(List<HOption>)) as List<HOption>
                };
            }

            return null;
        }
    }
}

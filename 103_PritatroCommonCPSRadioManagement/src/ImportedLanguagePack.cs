/*
 * Wraps a stored package entity for a language-pack list, reading and writing fields of whichever
 * of two language-pack types it holds: ASTROLanguagePack or PCRLanguagePack. Each property checks
 * the entity's runtime type and maps to that type's own field; for example, the name is
 * PackageLanguage on one and PackageName on the other. Entities of any other type read as empty
 * and ignore writes. The file size comes from the attached RMFile, and ToEntity hands back the
 * same wrapped entity, so edits made through the properties are already on it.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using PCRLanguagePackFamily = Pritatro.CommonCPS.Server.CommonDBConstants.LanguagePackFamily;


namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class ImportedLanguagePack : EntityWrapper<Pritatro.CommonCPS.Server.EntityModel.Package>
    {
        public ImportedLanguagePack(Pritatro.CommonCPS.Server.EntityModel.Package package)
            : base(package)
        {
        }

        public string URL
        {
            get
            {
                string val = string.Empty;
                // No attached file gives an empty URL.
                if (Entity.RMFile != null)
                {
                    val = Entity.RMFile.Url;
                }

                return val;
            }
            
        }
        public string Name
        {
            get
            {
                // A null entity, a type outside the two packs, or a null or empty name all read as
                // empty.
                if (this.Entity == null)
                {
                    return string.Empty;
                }

                if (this.Entity is ASTROLanguagePack)
                {
                    string name = (this.Entity as ASTROLanguagePack).PackageLanguage;
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else if (this.Entity is PCRLanguagePack)
                {
                    string name = (this.Entity as PCRLanguagePack).PackageName;
                    if (!string.IsNullOrEmpty(name))
                    {
                        return name;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                return string.Empty;
            }

            set
            {
                if (this.Entity == null)
                {
                    return;
                }

                // Null becomes empty before the write; a null entity or another type leaves
                // nothing changed.
                value = string.IsNullOrEmpty(value) ? string.Empty : value;

                if (this.Entity is ASTROLanguagePack)
                {
                    (this.Entity as ASTROLanguagePack).PackageLanguage = value;
                }
                else if (this.Entity is PCRLanguagePack)
                {
                    (this.Entity as PCRLanguagePack).PackageName = value;
                }
            }
        }

        public string ImportTime
        {
            get
            {
                // Converts the stored time to local time and formats it with the invariant general
                // pattern, month/day/year then hours:minutes:seconds, so the text does not follow
                // the user's culture; no stored time gives an empty string.
                if (this.Entity.CreatedDate.HasValue)
                {
                    DateTime localtime = this.Entity.CreatedDate.Value.ToLocalTime();
                    return localtime.ToString("G", CultureInfo.InvariantCulture);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string Locale
        {
            get
            {
                string locale = string.Empty;
                // Locale is the PCR PackageID or the ASTRO LpID; an empty or missing ID reads as
                // empty.
                if (this.Entity is PCRLanguagePack)
                {
                    PCRLanguagePack pcrPack = this.Entity as PCRLanguagePack;
                    if(!string.IsNullOrEmpty(pcrPack.PackageID))
                    {
                        locale = pcrPack.PackageID;
                    }
                }
                else if(this.Entity is ASTROLanguagePack)
                {
                    ASTROLanguagePack astroPack = this.Entity as ASTROLanguagePack;
                    if(!string.IsNullOrEmpty(astroPack.LpID))
                    {
                        locale = astroPack.LpID;
                    }
                }

                return locale;
            }

            set
            {
                // The value is written unchanged, so null is kept, unlike the Version and Name
                // setters, which store empty instead.
                if (this.Entity is PCRLanguagePack)
                {
                    (this.Entity as PCRLanguagePack).PackageID = value;
                }
                else if (this.Entity is ASTROLanguagePack)
                {
                    (this.Entity as ASTROLanguagePack).LpID = value;
                }
            }
        }

        public string Version
        {
            get
            {
                string packageVersion = string.Empty;

                if (this.Entity is PCRLanguagePack)
                {
                    var pcrLanguagePack = this.Entity as PCRLanguagePack;
                    // The version is shown only when the pack's ID is set; a pack without an ID
                    // reads as having no version even if PackageVersion holds text.
                    if (!string.IsNullOrEmpty(pcrLanguagePack.PackageID))
                    {
                        packageVersion = pcrLanguagePack.PackageVersion;
                    }
                }
                else if (this.Entity is ASTROLanguagePack)
                {
                    ASTROLanguagePack astroPack = this.Entity as ASTROLanguagePack;
                    if (!string.IsNullOrEmpty(astroPack.LpID))
                    {
                        packageVersion = astroPack.PackageVersion;
                    }
                }

                return packageVersion;
            }

            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                if (this.Entity is PCRLanguagePack)
                {
                    (this.Entity as PCRLanguagePack).PackageVersion = value;
                }
                else if (this.Entity is ASTROLanguagePack)
                {
                    (this.Entity as ASTROLanguagePack).PackageVersion = value;
                }
            }
        }

        public Int64 Size
        {
            get
            {
                if (this.Entity == null)
                {
                    return 0;
                }

                // Rounds the byte length up to whole units of Constants.KByte; with K for that
                // constant, K + 1 bytes read as 2. No entity, no file or no length gives 0.
                long size = 0;
                if (Entity.RMFile!=null)
                {
                    if (Entity.RMFile.Length != null)
                    { 
                        size = (Entity.RMFile.Length.Value + Constants.KByte - 1) / Constants.KByte;
                        return size;
                    }
                }

                return 0;
            }

            set
            {
                if (this.Entity == null)
                {
                    return;
                }

                if (Entity.RMFile != null)
                {
                    // Writes (value - 1) * K + 1 bytes, the smallest length that reads back as
                    // value; with no attached file the write is skipped.
                    Entity.RMFile.Length = (value * Constants.KByte) - (Constants.KByte - 1);

                }
            }
        }

        public string LanguageFamily
        {
            get
            {
                // Only PCR packs carry a family; ASTRO packs and other types read as empty.
                if (this.Entity is PCRLanguagePack)
                {
                    PCRLanguagePack pcrPack = this.Entity as PCRLanguagePack;
                    return this.GetResourcedLanguageFamilyString(pcrPack.LanguagePackFamily);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public override Pritatro.CommonCPS.Server.EntityModel.Package ToEntity()
        {
            return Entity;
        }

        /// <summary>
        /// Turns a stored family number into its localized name; no value, or a number matching
        /// none of the three named families, gives empty.
        /// </summary>
        private string GetResourcedLanguageFamilyString(Nullable<Int32> languageFamilyEnum)
        {
            if (!languageFamilyEnum.HasValue)
            {
                return string.Empty;
            }
            else
            {
                // Converting the given language family enum to resourceID to display back in UI (in Resources.resx)
                if (languageFamilyEnum.HasValue)
                {
                    switch ((PCRLanguagePackFamily)languageFamilyEnum)
                    {
                        case PCRLanguagePackFamily.Malta:
                            return Resources.LanguagePackFamily_Malta;
                        case PCRLanguagePackFamily.Paradise:
                            return Resources.LanguagePackFamily_Paradise;
                        case PCRLanguagePackFamily.Trbo:
                            return Resources.LanguagePackFamily_Trbo;
                    }
                }

                return string.Empty;
            }
        }
    }
}

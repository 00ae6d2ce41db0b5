/*
 * Writes one emr_site_list per record, named from the record's site list name field, with one
 * emr_site per list entry. Each entry's site field is a reference. The id, latitude and longitude
 * are read from the referenced record's SLIST_SITEID, SLIST_GPSLATITUDE and SLIST_GPSLONGITUDE
 * fields. The GPS coordinates flag comes from the list entry itself.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;
using System.Xml;

namespace TALVINOR.RadioFeatures.CompileLogic.CPWriter.XmlCPHandler
{
    [XmlCpHandler("EMR_SITE_LIST")]
    class EmeraldSiteHandler : RecordHandlerBase
    {
        internal const string EMRSITELIST = "emr_site_list";
        internal const string EMR_SITE = "emr_site";
        internal const string NAME = "name";
        internal const string LATITUDE = "latitude";
        internal const string LONGITUDE = "longitude";
        internal const string ID = "id";
        internal const string DEFAULT_NAME = "Site List1";
        internal const string GPS_COORDINATES_FLAG = "gps_coordinates_flag";

        public override object Handle(ICPRecord record, object ctx)
        {
            var ele = ctx as XmlNode;
            var siteList = CreateElement(ele, EMRSITELIST);
            CreateAttribute(siteList, NAME, GetCPValue(record[RepeatableFieldNames.MNISSITELST_NAME]).ToString());
            foreach(var item in record.CPListEntries)
            {
                // Casting to IRefField gives SelRecord, the referenced site record; its three
                // values are read from CPValue directly rather than through GetCPValue.
                var oSelectRef = item[RepeatableFieldNames.MNISSITE_SITE].BLField.Cast<IRefField>();
                var site = CreateElement(siteList, EMR_SITE);
                CreateAttribute(site, ID, oSelectRef.SelRecord["SLIST_SITEID"].CPValue.ToString());
                
                // The flag's attribute name is derived from its field via GetXmlElementName rather
                // than from a fixed constant.
                CreateAttribute(site, GetXmlElementName(item[RepeatableFieldNames.MNISSITE_GPS_COORDINATES_FLAG]), GetCPValue(item[RepeatableFieldNames.MNISSITE_GPS_COORDINATES_FLAG]).ToString());
                CreateAttribute(site, LATITUDE, oSelectRef.SelRecord["SLIST_GPSLATITUDE"].CPValue.ToString());
                CreateAttribute(site, LONGITUDE, oSelectRef.SelRecord["SLIST_GPSLONGITUDE"].CPValue.ToString());
            }
                return ctx;
        }

        /// <summary>
        /// Maps the site ID, latitude and longitude fields to id, latitude and longitude; any other
        /// field uses its element name as its attribute name.
        /// </summary>
        protected override string GetXmlAttributeName(ICPField field)
        {
            if (field.FieldName == RepeatableFieldNames.SLIST_SITEID)
            {
                return ID;
            }
            if (field.FieldName == RepeatableFieldNames.SLIST_GPSLATITUDE)
            {
                return LATITUDE;
            }
            if (field.FieldName == RepeatableFieldNames.SLIST_GPSLONGITUDE)
            {
                return LONGITUDE;
            }
           
            return GetXmlElementName(field);
        }
    }
}

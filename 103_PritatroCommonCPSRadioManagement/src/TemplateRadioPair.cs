namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    using System;

    /// <summary>
    /// Define TemplateRadioPair
    /// </summary>
    public class TemplateRadioPair : UIModelBase, ICopyable
    {
        /// <summary>
        /// Each pair gets its own identity when created; CopyFrom does not carry it over.
        /// </summary>
        private Guid? _id = Guid.NewGuid();

        /// <summary>
        /// Constructor of TemplateRadioPair
        /// </summary>
        /// <param name="template"></param>
        /// <param name="radio"></param>
        /// <param name="errorString"></param>
        public TemplateRadioPair(TemplateBase template, RadioBase radio, string errorString = "")
        {
            Template = template;
            Radio = radio;
            // The error text defaults to empty rather than null when no reason is given.
            ErrorString = errorString;
        }

        /// <summary>
        /// ID override property.
        /// </summary>
        public override Guid? ID
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }

        /// <summary>
        /// Template's UUID
        /// </summary>
        public Guid TemplateUuid
        {
            get
            {
                // A pair without a template reports the empty GUID instead of throwing.
                if (Template == null)
                {
                    return Guid.Empty;
                }

                return Template.TemplateID;
            }
        }

        /// <summary>
        /// Template's name, just for display
        /// </summary>
        public string TemplateName
        {
            get
            {
                if (Template == null)
                {
                    return null;
                }

                return Template.Name;
            }
        }

        /// <summary>
        /// Radio's serialnumber, just for display
        /// </summary>
        public string SerialNumber
        {
            get
            {
                if (Radio == null)
                {
                    return null;
                }

                return Radio.SerialNumber;
            }
        }

        /// <summary>
        /// Error information
        /// </summary>
        public string ErrorString { get; set; }

        /// <summary>
        /// Template object
        /// </summary>
        public TemplateBase Template { get; private set; }

        /// <summary>
        /// Radio object
        /// </summary>
        public RadioBase Radio { get; private set; }

        /// <summary>
        /// Copy member
        /// </summary>
        /// <param name="source"></param>
        public void CopyFrom(UIModelBase source)
        {
            // The cast throws if the source is not a TemplateRadioPair; only the template and
            // radio are copied, so the ID and ErrorString stay as they were.
            var pair = (TemplateRadioPair)source;
            Radio = pair.Radio;
            Template = pair.Template;
        }
    }
}

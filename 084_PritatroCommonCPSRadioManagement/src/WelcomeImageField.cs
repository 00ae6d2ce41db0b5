/*
 * Field view model for a welcome image stored through PCRSpecialFeatures, which converts between
 * the field and bitmap bytes. The constructor and every refresh reload the picture with LoadImage
 * and recompute CanRemove with UpdateStatus. Setting WelcomeImage either encodes the new picture
 * as BMP or passes an empty array to clear it, and does so inside DoModifyBlValue. The shown image
 * is replaced only when SetWelcomeBitmap reports success; a refused write sets ErrorMsg instead.
 */
using Microsoft.Practices.Prism.ViewModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.RefreshProperties;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using PCR.SpecialFeatures;
using System;
using BL.Core.Interface;

namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement
{
    public class WelcomeImageField : FieldBase
    {
        private BitmapImage _image = null;
        private string _errorMsg = null;
        private bool _canRemove = false;

        public WelcomeImageField(IStrField field) : base(field)
        {
            LoadImage();
            UpdateStatus();
        }

        private IStrField Field
        {
            get
            {
                return Node as IStrField;
            }
        }

        public BitmapImage WelcomeImage
        {
            get
            {
                return _image;
            }

            set
            {
                byte[] bytes;
                // Clears any message left by an earlier failed attempt before the new one is
                // tried.
                ErrorMsg = null;

                if (value != null)
                {
                    BitmapEncoder encoder = new BmpBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(value));
                    using (var ms = new MemoryStream())
                    {
                        encoder.Save(ms);
                        bytes = ms.ToArray();
                    }
                }
                else
                {
                    // A null picture while the field is already empty means there is nothing to
                    // remove, so no change is made.
                    if (Field.Value == null)
                    {
                        return;
                    }
                    else
                    {
                        // Clearing an existing image is sent as an empty byte array.
                        bytes = new byte[] { };
                    }
                }
                DoModifyBlValue(new Action(() =>
                {
                    if (PCRSpecialFeatures.Instance.SetWelcomeBitmap(Field, bytes))
                    {
                        // The image and CanRemove change only after the write is accepted; on
                        // failure the previous picture stays shown.
                        _image = value;
                        UpdateStatus();
                        RaisePropertyChanged("WelcomeImage");
                    }
                    else
                    {
                        ErrorMsg = Resources.RMC_SetEditor_Welcome_Image_Inalid;
                    }
                }));
            }
        }

        public string ErrorMsg
        {
            get
            {
                return _errorMsg;
            }
            private set
            {
                if (_errorMsg != value)
                {
                    _errorMsg = value;
                    RaisePropertyChanged("ErrorMsg");
                }
            }
        }

        public bool CanRemove
        {
            get
            {
                return _canRemove;
            }
            private set
            {
                if (_canRemove != value)
                {
                    _canRemove = value;
                    RaisePropertyChanged("CanRemove");
                }
            }
        }

        public override void RaisePropertyChanged(RefreshPropertiesOperations refreshPropertiesOperations = RefreshPropertiesOperations.None)
        {
            base.RaisePropertyChanged(refreshPropertiesOperations);

            // After the base refresh, the picture and CanRemove are rebuilt from the field, so
            // changes made to the field outside this setter show up here.
            LoadImage();
            UpdateStatus();
            RaisePropertyChanged("WelcomeImage");
            IsSelfChangeOnly = false;
        }

        public override bool IsCopyable
        {
            // Copy and paste are turned off for this field.
            get
            {
                return false;
            }
        }

        public override bool IsPasteable
        {
            get
            {
                return false;
            }
        }

        private void LoadImage()
        {
            var bytes = PCRSpecialFeatures.Instance.GetWelcomeBitmap(Field) as byte[];
            // With no stored bytes the method returns early and leaves _image as it was.
            if (bytes == null || !bytes.Any())
            {
                return;
            }

            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = new MemoryStream(bytes);
            image.EndInit();

            _image = image;
        }

        private void UpdateStatus()
        {
            // Removal is offered only when the field can be edited and currently holds a value.
            if (Field.Editable && !string.IsNullOrEmpty(Field.Value))
            {
                CanRemove = true;
            }
            else
            {
                CanRemove = false;
            }
        }
    }
}

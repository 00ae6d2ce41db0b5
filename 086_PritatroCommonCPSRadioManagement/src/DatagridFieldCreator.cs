/*
 * Turns editor descriptions into grid column definitions. Each public builder makes a Field or an
 * UnboundColumn whose value points at an entry of the row item's Fields (or PreloadFields)
 * collection, keyed by the editor name. It then attaches styles and templates that host a fresh
 * editor instance of the matching type inside the cell. The two GetUnboundField overloads hand the
 * field to SetFieldEditor, which branches on the editor's runtime type and may replace the field
 * with null; the other builders wire a fixed editor type themselves. Templates copy the source
 * editor's current settings as fixed values through FrameworkElementFactory, and several of them
 * look up named resources in Application.Current.Resources, which must be loaded before those
 * builders run.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Controls.Grids;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Editors;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Stateless helper: apart from the shared regex, each call builds new bindings, factories,
    /// styles and templates, so no result shares mutable objects with another.
    /// </summary>
    public static class DatagridFieldCreator
    {
        /// <summary>
        /// Builds a field whose column position is left to the grid. Its value comes from the
        /// indexer path, e.g. name "Frequency" gives "Fields[Frequency]" on the record's data item.
        /// The result can be null when SetFieldEditor finds no branch for the editor type, so
        /// callers must check before adding it to a layout.
        /// </summary>
        public static Field GetUnboundField(RMCellPresentableFieldEditor fieldEditor)
        {
            // AlternateBinding is used because BindingType is UseAlternateBinding, so the field
            // reads this indexer path rather than a plain property named after the field.
            var binding = new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}]", fieldEditor.Name)) };

            var field = new Field
            {
                Name = fieldEditor.Name,
                Label = fieldEditor.Label,
                Width = fieldEditor.FieldWidth,
                BindingType = BindingType.UseAlternateBinding,
                AlternateBinding = binding,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            // Passed by ref because SetFieldEditor may overwrite the local with null; returning
            // field afterwards returns that replaced value.
            SetFieldEditor(fieldEditor, ref field);
            return field;
        }

        /// <summary>
        /// Same as the one-argument overload, but pins the field to a column and lets the caller
        /// create disabled editors; isEnable is copied into every editor template that
        /// SetFieldEditor builds.
        /// </summary>
        public static Field GetUnboundField(RMCellPresentableFieldEditor fieldEditor, int startColumnIndex, bool IsEnable = true)
        {
            var binding = new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}]", fieldEditor.Name)) };

            var field = new Field
            {
                Name = fieldEditor.Name,
                Label = fieldEditor.Label,
                Width = fieldEditor.FieldWidth,
                Column = startColumnIndex,
                BindingType = BindingType.UseAlternateBinding,
                AlternateBinding = binding,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            // The enable flag travels down so that both the edit-mode and the display templates
            // get the same IsEnabled value.
            SetFieldEditor(fieldEditor, ref field, IsEnable);
            return field;
        }

        /// <summary>
        /// Builds a bool field without going through SetFieldEditor, so it never returns null. Only
        /// the edit template hosts an RMBoolFieldEditor; the display look comes from the top-set
        /// bool resource template.
        /// </summary>
        internal static Field GetUnboundFieldForBoolFieldEditor(RMBoolFieldEditor fieldEditor, bool isEnable = true)
        {
            var binding = new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}]", fieldEditor.Name)) };

            var field = new Field
            {
                Name = fieldEditor.Name,
                Label = fieldEditor.Label,
                Width = fieldEditor.FieldWidth,
                BindingType = BindingType.UseAlternateBinding,
                AlternateBinding = binding,
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            // The factory creates a new RMBoolFieldEditor per cell; the editor passed in only
            // supplies Name, Label, FieldWidth and VisibleIn.
            var editTemplateFactory = new FrameworkElementFactory(typeof(RMBoolFieldEditor));
            // Marks the hosted editor as editor-only so the cell shows just its input part and not
            // its own label.
            editTemplateFactory.SetValue(RMBoolFieldEditor.IsEditorOnlyProperty, true);
            editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, fieldEditor.VisibleIn);
            editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
            // Flags the hosted editor as living inside a cell presenter, which the plain string
            // builders below don't set on their edit templates.
            editTemplateFactory.SetValue(RMCellPresentableFieldEditor.IsCellValuePresenterProperty, true);
            // The hosted editor's DataContext is the cell's DataItem entry for this field, e.g.
            // "DataItem.Fields[Enabled]", so it edits the same object the field's value binding
            // reads.
            editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

            // EditTemplate is what the value editor shows while in edit mode, and Template is used
            // otherwise; here they differ, with edit mode using the hosted editor and display
            // using a shared resource.
            var style = new Style(typeof(CustomValueEditor))
            {
                Setters =
                    {
                        new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                        {
                            VisualTree = editTemplateFactory
                        }),
                        new Setter(Control.TemplateProperty, Application.Current.Resources["BoolEditorHasBorderTemplateForTopSetEditing"])
                    }
            };
            // The field edits the whole FieldBase object instead of a primitive value, which is
            // what lets the hosted editor bind to its properties.
            field.EditAsType = typeof(FieldBase);
            field.EditorType = typeof(CustomValueEditor);
            field.Settings.EditorStyle = style;
            return field;
        }

        /// <summary>
        /// Builds a read-only style hyperlink cell for the top set; the editor argument only
        /// supplies the field name, and the label comes from the caller.
        /// </summary>
        internal static Field GetUnboundFieldForHyperlinkInTopSet(RMFieldEditor editor, string label)
        {
            var style = new Style(typeof(CustomValueEditor))
            {
                Setters =
                {
                    new Setter(Control.TemplateProperty,Application.Current.Resources["hyperlinkEditorTemplateForTopSetEditing"])
                }
            };
            // The path "." binds the field to the whole data item, so the resource template
            // receives the record object itself rather than one entry of Fields.
            var binding = new Binding { Path = new System.Windows.PropertyPath(".") };

            // EditAsType is object here, unlike the FieldBase used elsewhere, because the bound
            // value is the whole data item.
            var field = new Field
            {
                Name = editor.Name,
                Label = label,
                BindingType = BindingType.UseAlternateBinding,
                AlternateBinding = binding,
                EditAsType = typeof(object),
                EditorType = typeof(CustomValueEditor),
                Settings = { EditorStyle = style },
                HorizontalContentAlignment = HorizontalAlignment.Stretch
            };

            return field;
        }

        /// <summary>
        /// Builds a string field from a bare name and label when no editor object exists. maxLength
        /// is accepted but the shown body never reads it. Text wrapping is switched off so values
        /// stay on one line.
        /// </summary>
        public static Field GetUnboundFieldByFieldName(string fieldName, string fieldLabel, int startColumnIndex, int maxLength, bool IsEnable = true)
        {
            // Name and label are used as given; a name of "Channel" binds to "Fields[Channel]".
            var binding = new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Fields[{0}]", fieldName)) };

            var field = new Field
            {
                Name = fieldName,
                Label = fieldLabel,
                Column = startColumnIndex,
                BindingType = BindingType.UseAlternateBinding,
                AlternateBinding = binding
            };

            // Only the edit template hosts an RMStringFieldEditor; display uses the shared
            // bordered string resource template.
            var editTemplateFactory = new FrameworkElementFactory(typeof(RMStringFieldEditor));
            editTemplateFactory.SetValue(RMStringFieldEditor.IsEditorOnlyProperty, true);
            editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, IsEnable);
            editTemplateFactory.SetValue(RMStringFieldEditor.TextWarppingProperty, false);
            // This DataContext path has to match the field binding above apart from the
            // "DataItem." prefix, otherwise the editor and the cell value would refer to different
            // entries.
            editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", fieldName)) });

            // ValueType is set to FieldBase in the style as well as EditAsType on the field,
            // keeping the editor's value type consistent with what the binding delivers.
            var style = new Style(typeof(CustomValueEditor))
            {
                Setters =
                    {
                        new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                        {
                            VisualTree = editTemplateFactory
                        }),

                        new Setter(Control.TemplateProperty, Application.Current.Resources["stringEditorHasBorderTemplate"]),
                        new Setter(ValueEditor.ValueTypeProperty, typeof(FieldBase))
                    }
            };

            field.EditAsType = typeof(FieldBase);
            field.EditorType = typeof(CustomValueEditor);
            field.Settings.EditorStyle = style;
            return field;
        }

        /// <summary>
        /// Like GetUnboundFieldByFieldName, but reads from the data item's PreloadFields
        /// collection, and builds both the edit and the display templates from RMStringFieldEditor
        /// instead of a resource.
        /// </summary>
        public static Field GetUnboundPreloadFieldByFieldName(string fieldName, string fieldLabel, int startColumnIndex, int maxLength, bool IsEnable = true)
        {
            // For name "Channel" the value path is "PreloadFields[Channel]", so this field never
            // touches the regular Fields collection.
            var binding = new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "PreloadFields[{0}]", fieldName)) };
            var field = new Field
            {
                Name = fieldName,
                Label = fieldLabel,
                Column = startColumnIndex,
                BindingType = BindingType.UseAlternateBinding,
                AlternateBinding = binding
            };

            // Edit-mode editor; it carries the caller's enable flag.
            var editTemplateFactory = new FrameworkElementFactory(typeof(RMStringFieldEditor));
            editTemplateFactory.SetValue(RMStringFieldEditor.IsEditorOnlyProperty, true);
            editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, IsEnable);
            editTemplateFactory.SetValue(RMStringFieldEditor.TextWarppingProperty, false);
            editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.PreloadFields[{0}]", fieldName)) });

            // Display-mode editor; it gets no IsEnabled value but is marked as a cell value
            // presenter, so the enable flag only reaches the edit template.
            var templateFactory = new FrameworkElementFactory(typeof(RMStringFieldEditor));
            templateFactory.SetValue(RMStringFieldEditor.IsEditorOnlyProperty, true);
            templateFactory.SetValue(RMCellPresentableFieldEditor.IsCellValuePresenterProperty, true);
            templateFactory.SetValue(RMStringFieldEditor.TextWarppingProperty, false);
            templateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.PreloadFields[{0}]", fieldName)) });

            // Both setters use new ControlTemplate instances built from the two factories, so edit
            // and display modes each create their own editor instance.
            var style = new Style(typeof(CustomValueEditor))
            {
                Setters =
                    {
                        new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                        {
                            VisualTree = editTemplateFactory
                        }),
                        new Setter(Control.TemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                        {
                            VisualTree = templateFactory
                        })

                    }
            };


            // Only the editor style is set here; EditAsType and EditorType stay at whatever the
            // Field had by default.
            field.Settings.EditorStyle = style;
            return field;
        }


        /// <summary>
        /// Attaches editor templates to an already named field according to the editor's runtime
        /// type. The branches are tested in order, so an editor that matches an earlier type test
        /// takes that branch even if it would also match a later one. When no branch applies, the
        /// caller's field variable is set to null.
        /// </summary>
        private static void SetFieldEditor(RMCellPresentableFieldEditor fieldEditor, ref Field field, bool isEnable = true)
        {
            // A null field or one without a name is rejected up front because every branch builds
            // an indexer path from field.Name; an empty name would give "DataItem.Fields[]".
            if (field == null || string.IsNullOrEmpty(field.Name))
            {
                throw new LegacyCommonException(CommonErrorCode.NullItem, FormattableString.Invariant($"The field is null or has no Name. {field}"));
            }

            // List editor: edit mode hosts an RMListFieldEditor, and display uses the bordered
            // string resource template.
            if (fieldEditor is RMListFieldEditor)
            {
                // Copies VisibleIn and IsSortRequired from the source editor as fixed values into
                // the per-cell editor.
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMListFieldEditor));
                editTemplateFactory.SetValue(RMListFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMListFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMListFieldEditor.IsSortRequiredProperty, (fieldEditor as RMListFieldEditor).IsSortRequired);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                // Every branch binds the hosted editor's DataContext to "DataItem.Fields[name]",
                // the same entry the field's alternate binding reads.
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                // The display template is a shared resource, so the list shows as plain bordered
                // text until the cell enters edit mode.
                var style = new Style(typeof(CustomValueEditor))
                {
                    Setters =
                        {
                            new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                            {
                                VisualTree = editTemplateFactory
                            }),
                            new Setter(Control.TemplateProperty, Application.Current.Resources["stringEditorHasBorderTemplate"]),
                            new Setter(ValueEditor.ValueTypeProperty, typeof(FieldBase))
                        }
                };
                // The FieldBase type and CustomValueEditor editor type let the custom templates
                // bind to the field object itself.
                field.EditAsType = typeof(FieldBase);
                field.EditorType = typeof(CustomValueEditor);
                field.Settings.EditorStyle = style;
            }
            else if (fieldEditor is RMBoolFieldEditor)
            {
                // Bool editor: there is no separate edit template, so the checkbox-style editor is
                // the display template and is operated directly in the cell.
                var templateFactory = new FrameworkElementFactory(typeof(RMBoolFieldEditor));
                templateFactory.SetValue(RMBoolFieldEditor.IsEditorOnlyProperty, true);
                templateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMBoolFieldEditor).VisibleIn);
                templateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                templateFactory.SetValue(RMCellPresentableFieldEditor.IsCellValuePresenterProperty, true);
                templateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                // Only Control.Template is set, and IsCellValuePresenter is true on that single
                // editor.
                var style = new Style(typeof(CustomValueEditor))
                {
                    Setters =
                        {
                            new Setter(Control.TemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                            {
                                VisualTree = templateFactory
                            })
                        }
                };
                field.EditAsType = typeof(FieldBase);
                field.EditorType = typeof(CustomValueEditor);
                field.Settings.EditorStyle = style;
            }
            else if (fieldEditor is RMNumericFieldEditor)
            {
                // Numeric editor: the edit template always hosts a full RMNumericFieldEditor
                // carrying mask, hex mask, step and radix settings; the display template depends
                // on which radix editors are shown.
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMNumericFieldEditor));
                editTemplateFactory.SetValue(RMNumericFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMNumericFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMNumericFieldEditor.MaskProperty, (fieldEditor as RMNumericFieldEditor).Mask);
                editTemplateFactory.SetValue(RMNumericFieldEditor.IsStepIgnoredProperty, (fieldEditor as RMNumericFieldEditor).IsStepIgnored);
                editTemplateFactory.SetValue(RMNumericFieldEditor.HexMaskProperty, (fieldEditor as RMNumericFieldEditor).HexMask);
                editTemplateFactory.SetValue(RMNumericFieldEditor.ShowDecimalEditorProperty, (fieldEditor as RMNumericFieldEditor).ShowDecimalEditor);
                editTemplateFactory.SetValue(RMNumericFieldEditor.ShowHexEditorProperty, (fieldEditor as RMNumericFieldEditor).ShowHexEditor);
                editTemplateFactory.SetValue(RMNumericFieldEditor.ShowOctEditorProperty, (fieldEditor as RMNumericFieldEditor).ShowOctEditor);
                editTemplateFactory.SetValue(RMNumericFieldEditor.IsHexProperty, (fieldEditor as RMNumericFieldEditor).IsHex);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                // The style starts with the edit template only; the branch below adds the display
                // template and, in one case, a Tag and a ValueType.
                var style = new Style(typeof(CustomValueEditor))
                {
                    Setters =
                    {
                        new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                        {
                            VisualTree = editTemplateFactory
                        }),
                    }
                };

                // The cast cannot return null here because the is-check above already matched this
                // type.
                var numericEditor = fieldEditor as RMNumericFieldEditor;
                // Decimal-only editors (decimal shown, hex and octal hidden) display through the
                // shared numeric resource template; any hex or octal option switches to a full
                // editor for display as well.
                if (numericEditor.ShowDecimalEditor && !numericEditor.ShowHexEditor && !numericEditor.ShowOctEditor)
                {
                    // A mask such as "{double:5.2}" matches the regex, so it is passed to the
                    // template through Tag; a mask like "{double:10.2}" has two digits before the
                    // separator, fails the match and is not passed on.
                    if (numericEditor.Mask != null && regex.IsMatch(numericEditor.Mask))
                    {
                        style.Setters.Add(new Setter(Control.TagProperty, numericEditor.Mask));
                    }

                    // The display template comes from resources, and ValueType, EditAsType and
                    // EditorType are set only in this decimal-only branch.
                    style.Setters.Add(new Setter(Control.TemplateProperty, Application.Current.Resources["numericEditorTemplate"]));
                    style.Setters.Add(new Setter(ValueEditor.ValueTypeProperty, typeof(FieldBase)));
                    field.EditAsType = typeof(FieldBase);
                    field.EditorType = typeof(CustomValueEditor);
                }
                else
                {
                    // Non-decimal-only case: the display template is a second RMNumericFieldEditor
                    // with the same settings plus IsCellValuePresenter, so hex or octal values
                    // show in their own format even outside edit mode.
                    var templateFactory = new FrameworkElementFactory(typeof(RMNumericFieldEditor));
                    templateFactory.SetValue(RMNumericFieldEditor.IsEditorOnlyProperty, true);
                    templateFactory.SetValue(RMFieldEditor.VisibleInProperty, numericEditor.VisibleIn);
                    templateFactory.SetValue(RMNumericFieldEditor.MaskProperty, numericEditor.Mask);
                    templateFactory.SetValue(RMNumericFieldEditor.IsStepIgnoredProperty, numericEditor.IsStepIgnored);
                    templateFactory.SetValue(RMNumericFieldEditor.HexMaskProperty, numericEditor.HexMask);
                    templateFactory.SetValue(RMNumericFieldEditor.ShowDecimalEditorProperty, numericEditor.ShowDecimalEditor);
                    templateFactory.SetValue(RMNumericFieldEditor.ShowHexEditorProperty, numericEditor.ShowHexEditor);
                    templateFactory.SetValue(RMNumericFieldEditor.ShowOctEditorProperty, numericEditor.ShowOctEditor);
                    templateFactory.SetValue(RMNumericFieldEditor.IsHexProperty, numericEditor.IsHex);
                    templateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                    templateFactory.SetValue(RMCellPresentableFieldEditor.IsCellValuePresenterProperty, true);
                    templateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                    // Added after the edit template, so the style holds both an EditTemplate and a
                    // Template setter.
                    style.Setters.Add(new Setter(Control.TemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                    {
                        VisualTree = templateFactory
                    }));
                }

                // The style is assigned after the branch so that the setters added inside it are
                // included.
                field.Settings.EditorStyle = style;
                // Both numeric display modes sort with RangeFieldComparer instead of the grid's
                // default comparison.
                field.Settings.SortComparer = new RangeFieldComparer();
            }
            else if (fieldEditor is RMStringFieldEditor)
            {
                // String editor: the edit template hosts an RMStringFieldEditor with mask,
                // upper-case-only and no text wrapping.
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMStringFieldEditor));
                editTemplateFactory.SetValue(RMStringFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMStringFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMStringFieldEditor.MaskProperty, (fieldEditor as RMStringFieldEditor).Mask);
                editTemplateFactory.SetValue(RMStringFieldEditor.UpperCaseOnlyProperty, (fieldEditor as RMStringFieldEditor).UpperCaseOnly);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                editTemplateFactory.SetValue(RMStringFieldEditor.TextWarppingProperty, false);
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                var style = new Style(typeof(CustomValueEditor))
                {
                    Setters =
                    {
                        new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                        {
                            VisualTree = editTemplateFactory
                        })
                    }
                };

                // A string editor whose mask matches the double pattern, e.g. "{double:5.2}",
                // displays like a numeric cell: the mask goes into Tag and the numeric resource
                // template is used.
                if ((fieldEditor as RMStringFieldEditor).Mask != null && regex.IsMatch((fieldEditor as RMStringFieldEditor).Mask))
                {
                    style.Setters.Add(new Setter(Control.TagProperty, (fieldEditor as RMStringFieldEditor).Mask));
                    style.Setters.Add(new Setter(Control.TemplateProperty, Application.Current.Resources["numericEditorTemplate"]));
                }
                else
                {
                    // Any other mask, or none, uses the bordered string template, and no Tag is
                    // set.
                    style.Setters.Add(new Setter(Control.TemplateProperty, Application.Current.Resources["stringEditorHasBorderTemplate"]));
                }

                // ValueType, EditAsType and EditorType are set for both mask outcomes, after the
                // template choice.
                style.Setters.Add(new Setter(ValueEditor.ValueTypeProperty, typeof(FieldBase)));
                field.EditAsType = typeof(FieldBase);
                field.EditorType = typeof(CustomValueEditor);
                field.Settings.EditorStyle = style;

                // When IsSortAsDecimal is set, DecimalComparer replaces the default sort;
                // otherwise the grid's own comparer stays.
                if ((fieldEditor as RMStringFieldEditor).IsSortAsDecimal)
                {
                    field.Settings.SortComparer = new DecimalComparer();
                }
            }
            else if (fieldEditor is RMPasswordFieldEditor)
            {
                // Password editor: the style is filled step by step, first with the edit template
                // and then with a display template, both built from RMPasswordFieldEditor.
                var style = new Style(typeof(CustomValueEditor));
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMPasswordFieldEditor));
                editTemplateFactory.SetValue(RMPasswordFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMPasswordFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMPasswordFieldEditor.MaskProperty, (fieldEditor as RMPasswordFieldEditor).Mask);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                editTemplateFactory.SetValue(RMPasswordFieldEditor.IsShowingEyeButtonProperty, (fieldEditor as RMPasswordFieldEditor).IsShowingEyeButton);
                editTemplateFactory.SetValue(RMPasswordFieldEditor.IsShowingHiddenSymbolProperty, (fieldEditor as RMPasswordFieldEditor).IsShowingHiddenSymbol);
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                style.Setters.Add(new Setter(ValueEditor.EditTemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                {
                    VisualTree = editTemplateFactory
                }));

                // The display editor repeats the mask, eye-button and hidden-symbol settings, so
                // the value stays hidden outside edit mode as well.
                var templateFactory = new FrameworkElementFactory(typeof(RMPasswordFieldEditor));
                templateFactory.SetValue(RMPasswordFieldEditor.IsEditorOnlyProperty, true);
                templateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMPasswordFieldEditor).VisibleIn);
                templateFactory.SetValue(RMPasswordFieldEditor.MaskProperty, (fieldEditor as RMPasswordFieldEditor).Mask);
                templateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                templateFactory.SetValue(RMCellPresentableFieldEditor.IsCellValuePresenterProperty, true);
                templateFactory.SetValue(RMPasswordFieldEditor.IsShowingEyeButtonProperty, (fieldEditor as RMPasswordFieldEditor).IsShowingEyeButton);
                templateFactory.SetValue(RMPasswordFieldEditor.IsShowingHiddenSymbolProperty, (fieldEditor as RMPasswordFieldEditor).IsShowingHiddenSymbol);
                templateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

                style.Setters.Add(new Setter(Control.TemplateProperty, new ControlTemplate(typeof(CustomValueEditor))
                {
                    VisualTree = templateFactory
                }));

                // Clicking the column label does nothing for password columns. EditAsType and
                // EditorType are not assigned in this branch.
                field.Settings.LabelClickAction = LabelClickAction.Nothing;
                field.Settings.EditorStyle = style;
            }
            else if (fieldEditor is RMStringFieldHiddenValueEditor)
            {
                // The hidden-value editor is handled by its own helper, which builds its edit and
                // display templates.
                SetRMStringFieldHiddenValueEditor(fieldEditor, ref field, isEnable);
            }
            else if (fieldEditor is RMCellPresentableFieldEditor editor && editor.IsPreviewModeSupport)
            {
                // Fallback for any other cell editor that supports preview mode: instead of an
                // editor style it replaces the cell presenter's content template with a new
                // instance of the same runtime type.
                var previewModeFactory = new FrameworkElementFactory(fieldEditor.GetType());
                // The source editor configures the factory itself with its preview settings.
                editor.SetPreviewModeProperties(previewModeFactory);
                // If the source editor's ContentText is data-bound, that binding is rebuilt
                // relative to the cell; if it is not, ContentText is left unset on the preview
                // editor.
                var bindingContentText = BindingOperations.GetBinding(editor, RMCellPresentableFieldEditor.ContentTextProperty);
                if (bindingContentText != null)
                {
                    // The path is rebased onto the record: a ContentText bound to "Summary"
                    // becomes "Record.DataItem.Summary" from the nearest CellValuePresenter
                    // ancestor, and the converter is kept.
                    var contentTextBindToRecordDataItem = new Binding()
                    {
                        Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Record.DataItem.{0}", bindingContentText.Path.Path)),
                        Converter = bindingContentText.Converter,
                        RelativeSource = new System.Windows.Data.RelativeSource() { AncestorType = typeof(CellValuePresenter) }
                    };
                    var evenReplaceSource = contentTextBindToRecordDataItem;
                    previewModeFactory.SetBinding(RMCellPresentableFieldEditor.ContentTextProperty,
                        evenReplaceSource);
                }

                // The DataContext is reached through the ancestor CellValuePresenter's Record,
                // because a content template does not get the editor-style DataItem context the
                // other branches bind against.
                var bindingToRecordDataItemDataContext = new Binding()
                {
                    Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Record.DataItem.Fields[{0}]", field.Name)),
                    RelativeSource = new System.Windows.Data.RelativeSource() { AncestorType = typeof(CellValuePresenter) }
                };
                var evenReplaceSourceTwo = bindingToRecordDataItemDataContext;
                previewModeFactory.SetBinding(FrameworkElement.DataContextProperty, evenReplaceSourceTwo);

                // A DataTemplate, not a ControlTemplate, because it feeds
                // ContentControl.ContentTemplate on the cell presenter.
                var previewModeTemplate = new DataTemplate()
                {
                    VisualTree = previewModeFactory
                };

                // The presenter border is set to zero thickness so the preview editor draws its
                // own appearance.
                var cellPresenterStyle = new Style(typeof(CellValuePresenter))
                {
                    Setters =
                    {
                        new Setter(ContentControl.ContentTemplateProperty, previewModeTemplate),
                        new Setter(Control.BorderThicknessProperty, new Thickness(0))
                    }
                };
                field.Settings.CellValuePresenterStyle = cellPresenterStyle;
            }
            else
            {
                // No branch matched (for example an editor that does not support preview mode), so
                // the caller's field becomes null through the ref parameter.
                field = null;
            }
        }

        /// <summary>
        /// Builds the style for a hidden-value string editor and throws LegacyCommonException with
        /// InvalidField if the editor is some other type.
        /// </summary>
        private static void SetRMStringFieldHiddenValueEditor(RMCellPresentableFieldEditor fieldEditor, ref Field field, bool isEnable)
        {
            // The pattern match both checks the type and gives a typed variable for the template
            // helper.
            if (!(fieldEditor is RMStringFieldHiddenValueEditor stringFieldHiddenValueEditor))
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidField, FormattableString.Invariant($"The {nameof(fieldEditor)} is not {nameof(RMStringFieldHiddenValueEditor)}. Field is {field?.Name}"));
            }

            var style = new Style(typeof(CustomValueEditor));
            // The helper is called twice so that the edit and display setters get separate
            // ControlTemplate instances with identical settings.
            var editTemplate = SetRMStringFieldHiddenValueEditorControlTemplate(stringFieldHiddenValueEditor, ref field, isEnable);
            style.Setters.Add(new Setter(ValueEditor.EditTemplateProperty, editTemplate));

            // Neither template sets IsCellValuePresenter, so display and edit modes host
            // identically configured editors.
            var template = SetRMStringFieldHiddenValueEditorControlTemplate(stringFieldHiddenValueEditor, ref field, isEnable);
            style.Setters.Add(new Setter(Control.TemplateProperty, template));

            // As with passwords, clicking the label does nothing, and only the editor style is
            // set.
            field.Settings.LabelClickAction = LabelClickAction.Nothing;
            field.Settings.EditorStyle = style;
        }

        /// <summary>
        /// Returns one ControlTemplate hosting an RMStringFieldHiddenValueEditor with the source
        /// editor's VisibleIn and Mask and the given enable flag; field is only read, for its name.
        /// </summary>
        private static ControlTemplate SetRMStringFieldHiddenValueEditorControlTemplate(
            RMStringFieldHiddenValueEditor stringFieldHiddenValueEditor, ref Field field, bool isEnable)
        {
            var templateFactory = new FrameworkElementFactory(typeof(RMStringFieldHiddenValueEditor));
            templateFactory.SetValue(RMStringFieldHiddenValueEditor.IsEditorOnlyProperty, true);
            templateFactory.SetValue(RMFieldEditor.VisibleInProperty, stringFieldHiddenValueEditor.VisibleIn);
            templateFactory.SetValue(RMStringFieldHiddenValueEditor.MaskProperty, stringFieldHiddenValueEditor.Mask);
            templateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
            // field.Name must be set here; the path for name "Pin" is "DataItem.Fields[Pin]".
            templateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "DataItem.Fields[{0}]", field.Name)) });

            var template = new ControlTemplate(typeof(CustomValueEditor))
            {
                VisualTree = templateFactory
            };
            return template;
        }

        /// <summary>
        /// Builds an unbound column for a grid that merges cells and shows either the parent (top)
        /// set or the child set. startColumnIndex is accepted but not read in the shown body.
        /// Editor types other than string, bool, list and numeric get a column with only key,
        /// header and converter.
        /// </summary>
        public static UnboundColumn GetUnboundColumnByFieldEditor(RMCellPresentableFieldEditor fieldEditor, int startColumnIndex, bool isTopset, bool isEnable = true)
        {
            var column = new UnboundColumn
            {
                Key = fieldEditor.Name,
                HeaderText = fieldEditor.Label,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
            };

            // The converter receives a parameter naming the set and the field, from which it
            // builds each cell's value.
            column.ValueConverter = new UnboundColumnValueConverter();
            // For isTopset true and name "Power" the parameter is "ParentSet|Power"; with isTopset
            // false it is "ChildSet|Power".
            column.ValueConverterParameter = string.Format(CultureInfo.InvariantCulture, "{0}|{1}", isTopset ? "ParentSet" : "ChildSet", fieldEditor.Name);

            // String editor: merged cells use a styled Control, normal cells use a shared data
            // template, and editing uses a new RMStringFieldEditor.
            if (fieldEditor is RMStringFieldEditor)
            {
                // The merged-cell control is a plain Control whose look comes entirely from the
                // mergeCellContentControlStyle resource.
                var mergedTemplateFactory = new FrameworkElementFactory(typeof(Control));
                mergedTemplateFactory.SetValue(FrameworkElement.StyleProperty, Application.Current.Resources["mergeCellContentControlStyle"]);
                // Merged cells bind below the cell Value, e.g. "Value.ParentSet.Fields[Power]", so
                // the same set choice used by the converter picks the entry.
                mergedTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Value.{0}.Fields[{1}]", isTopset ? "ParentSet" : "ChildSet", fieldEditor.Name)) });
                var mergedTemplate = new DataTemplate() { VisualTree = mergedTemplateFactory };
                // Sealing freezes the template against further changes once it is complete.
                mergedTemplate.Seal();
                column.MergedItemTemplate = mergedTemplate;
                // The item template is a shared resource; a missing key or a resource that is not
                // a DataTemplate yields null through the as-cast.
                column.ItemTemplate = Application.Current.Resources["StringEditorDataTemplate"] as DataTemplate;
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMStringFieldEditor));
                editTemplateFactory.SetValue(RMStringFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMCellPresentableFieldEditor.IsHideBorderProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMStringFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMStringFieldEditor.MaskProperty, (fieldEditor as RMStringFieldEditor).Mask);
                editTemplateFactory.SetValue(RMStringFieldEditor.UpperCaseOnlyProperty, (fieldEditor as RMStringFieldEditor).UpperCaseOnly);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                // The editor gets a fixed height of 24 and horizontal margins of 4 so it fits
                // inside the cell with its border hidden.
                editTemplateFactory.SetValue(FrameworkElement.HeightProperty, 24d);
                editTemplateFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 0, 4, 0));
                // Unlike the merged template, the editor binds to the whole cell Value, which the
                // converter produces.
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath("Value") });
                var editTemplate = new DataTemplate() { VisualTree = editTemplateFactory };
                editTemplate.Seal();
                column.EditorTemplate = editTemplate;
            }
            else if (fieldEditor is RMBoolFieldEditor)
            {
                // Bool editor: merged cells host a real RMBoolFieldEditor flagged as a cell value
                // presenter, so merged bool cells show the editor rather than a text style.
                var mergedTemplateFactory = new FrameworkElementFactory(typeof(RMBoolFieldEditor));
                mergedTemplateFactory.SetValue(RMBoolFieldEditor.IsEditorOnlyProperty, true);
                mergedTemplateFactory.SetValue(RMCellPresentableFieldEditor.IsCellValuePresenterProperty, true);
                mergedTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Value.{0}.Fields[{1}]", isTopset ? "ParentSet" : "ChildSet", fieldEditor.Name)) });
                var mergedTemplate = new DataTemplate() { VisualTree = mergedTemplateFactory };
                mergedTemplate.Seal();
                column.MergedItemTemplate = mergedTemplate;

                // The non-merged bool editor is built with border hidden and the caller's enable
                // flag.
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMBoolFieldEditor));
                editTemplateFactory.SetValue(RMBoolFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMCellPresentableFieldEditor.IsHideBorderProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMBoolFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath("Value") });
                var editTemplate = new DataTemplate() { VisualTree = editTemplateFactory };
                editTemplate.Seal();
                // For bools the editor becomes the ItemTemplate and no EditorTemplate is set, so
                // the editor is shown and used directly in every normal cell.
                column.ItemTemplate = editTemplate;
            }
            else if (fieldEditor is RMListFieldEditor)
            {
                // List editor: same merged and item templates as strings; only the hosted editor
                // type and its IsSortRequired setting differ.
                var mergedTemplateFactory = new FrameworkElementFactory(typeof(Control));
                mergedTemplateFactory.SetValue(FrameworkElement.StyleProperty, Application.Current.Resources["mergeCellContentControlStyle"]);
                mergedTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Value.{0}.Fields[{1}]", isTopset ? "ParentSet" : "ChildSet", fieldEditor.Name)) });
                var mergedTemplate = new DataTemplate() { VisualTree = mergedTemplateFactory };
                mergedTemplate.Seal();
                column.MergedItemTemplate = mergedTemplate;
                column.ItemTemplate = Application.Current.Resources["StringEditorDataTemplate"] as DataTemplate;

                // The list editor gets the same 24 height, 4-pixel side margins and Value binding
                // as the string editor.
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMListFieldEditor));
                editTemplateFactory.SetValue(RMListFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMCellPresentableFieldEditor.IsHideBorderProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMListFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMListFieldEditor.IsSortRequiredProperty, (fieldEditor as RMListFieldEditor).IsSortRequired);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                editTemplateFactory.SetValue(FrameworkElement.HeightProperty, 24d);
                editTemplateFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 0, 4, 0));
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath("Value") });
                var editTemplate = new DataTemplate() { VisualTree = editTemplateFactory };
                editTemplate.Seal();
                column.EditorTemplate = editTemplate;
            }
            else if (fieldEditor is RMNumericFieldEditor)
            {
                // Numeric editor: merged and normal cells display text through the same resources
                // as strings, and only edit mode hosts an RMNumericFieldEditor.
                var mergedTemplateFactory = new FrameworkElementFactory(typeof(Control));
                mergedTemplateFactory.SetValue(FrameworkElement.StyleProperty, Application.Current.Resources["mergeCellContentControlStyle"]);
                mergedTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath(string.Format(CultureInfo.InvariantCulture, "Value.{0}.Fields[{1}]", isTopset ? "ParentSet" : "ChildSet", fieldEditor.Name)) });
                var mergedTemplate = new DataTemplate() { VisualTree = mergedTemplateFactory };
                mergedTemplate.Seal();
                column.MergedItemTemplate = mergedTemplate;
                column.ItemTemplate = Application.Current.Resources["StringEditorDataTemplate"] as DataTemplate;

                // All radix and mask settings are copied so that edit mode formats values the same
                // way as the field-based numeric editor above.
                var editTemplateFactory = new FrameworkElementFactory(typeof(RMNumericFieldEditor));
                editTemplateFactory.SetValue(RMNumericFieldEditor.IsEditorOnlyProperty, true);
                editTemplateFactory.SetValue(RMCellPresentableFieldEditor.IsHideBorderProperty, true);
                editTemplateFactory.SetValue(RMFieldEditor.VisibleInProperty, (fieldEditor as RMNumericFieldEditor).VisibleIn);
                editTemplateFactory.SetValue(RMNumericFieldEditor.MaskProperty, (fieldEditor as RMNumericFieldEditor).Mask);
                editTemplateFactory.SetValue(RMNumericFieldEditor.IsStepIgnoredProperty, (fieldEditor as RMNumericFieldEditor).IsStepIgnored);
                editTemplateFactory.SetValue(RMNumericFieldEditor.HexMaskProperty, (fieldEditor as RMNumericFieldEditor).HexMask);
                editTemplateFactory.SetValue(RMNumericFieldEditor.ShowDecimalEditorProperty, (fieldEditor as RMNumericFieldEditor).ShowDecimalEditor);
                editTemplateFactory.SetValue(RMNumericFieldEditor.ShowHexEditorProperty, (fieldEditor as RMNumericFieldEditor).ShowHexEditor);
                editTemplateFactory.SetValue(RMNumericFieldEditor.ShowOctEditorProperty, (fieldEditor as RMNumericFieldEditor).ShowOctEditor);
                editTemplateFactory.SetValue(RMNumericFieldEditor.IsHexProperty, (fieldEditor as RMNumericFieldEditor).IsHex);
                editTemplateFactory.SetValue(RMFieldEditor.IsEnabledProperty, isEnable);
                editTemplateFactory.SetValue(FrameworkElement.HeightProperty, 24d);
                editTemplateFactory.SetValue(FrameworkElement.MarginProperty, new Thickness(4, 0, 4, 0));
                editTemplateFactory.SetBinding(FrameworkElement.DataContextProperty, new Binding { Path = new System.Windows.PropertyPath("Value") });
                var editTemplate = new DataTemplate() { VisualTree = editTemplateFactory };
                editTemplate.Seal();
                column.EditorTemplate = editTemplate;
            }

            // Only the branch matching the editor type has added templates; the key, header,
            // alignment and converter are set for every editor.
            return column;
        }

        /// <summary>
        /// Shared pattern for double masks: the literal "{double:", an optional minus and one
        /// digit, any single character, one digit and "}", so "{double:-3.2}" matches while
        /// "{double:12.2}" does not.
        /// </summary>
        private static readonly Regex regex = new Regex(@"^{double\:(-?\d).(\d)}$");
    }
}

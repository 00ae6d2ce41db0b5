/*
 * Extends cell value comparison during range fill so that an IP address stored with dashes counts
 * as equal to the same address written with dots.
 */
using System;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.UI.CellRangeFill;

namespace Pritatro.CommonCPS.RadioManagement.Infrastructure
{
   public class IPAddressFieldSetter : CommandCellValueSetter
   {
      public IPAddressFieldSetter(ICommand editModeStartedCommand, ICommand editModeEndedCommand, ICellEditabilityResolver editabilityResolver)
      : base(editModeStartedCommand, editModeEndedCommand, editabilityResolver)
      {
      }

      public override bool AreValuesEqual(Cell cell, object value)
      {
         if (!base.AreValuesEqual(cell, value))
         {
           string mCellValStr = cell.Value as string;
           if (!string.IsNullOrEmpty(mCellValStr))
           {
             mCellValStr = mCellValStr.Replace('-', '.');
           }

           string mFillValStr = value as string;
           if ((mFillValStr != null) && (mCellValStr == mFillValStr.ToString()))
               return true;

           return false;
         }

         return true;
      }
   }
}

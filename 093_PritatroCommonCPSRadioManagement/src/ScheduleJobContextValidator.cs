/*
 * Re-validates a scheduled job's time window and deferral count whenever a field feeding them
 * changes. Each run clears the context's errors and resets the UTC start and end. It then checks
 * that each date has a time and each time a date, and converts each side from the selected zone to
 * UTC. It checks that the start is not past and the end is at least an hour away, and finally
 * compares start with end. Messages are written straight onto the context's error properties, and
 * the virtual Validate is the entry point a derived validator calls first.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.ComponentModel;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    public class ScheduleJobContextValidator : IUIModelValidate
    {
        /// <summary>
        /// A null event, or a property not listed below, leaves the context untouched.
        /// </summary>
        public virtual void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
        {
            var context = (ScheduleJobContext)uiModel;
            if (e == null)
                return;

            if (e.PropertyName == "EndBeforeDate" || e.PropertyName == "EndBeforeTime" || e.PropertyName == "StartAfterDate" || e.PropertyName == "StartAfterTime" || e.PropertyName == "SelectedTimeZoneInfo")
            {
                // All context errors are cleared before rechecking, so messages from an earlier
                // edit do not linger. The deferral count's error is kept, since its text is
                // unchanged (and a restore job never sets it).
                var userDefersAllowedError = context.UserDefersAllowedError;
                context.CleanErrors();
                ValidateDateTimeInputs(context);
                context.UserDefersAllowedError = userDefersAllowedError;
            }
            else if (e.PropertyName == "UIUserDefersAllowed")
            {
                // Every error is rebuilt here, so the date checks run again before the deferral
                // text is parsed and date errors survive the clearing.
                context.CleanErrors();
                ValidateDateTimeInputs(context);
                ValidateDefermentNumberInput(context);
            }
        }

        /// <summary>
        /// The two per-side checks fill UtcStartDate and UtcEndDate, which the final comparison
        /// reads. The comparison runs only if both sides returned true.
        /// </summary>
        private void ValidateDateTimeInputs(ScheduleJobContext context)
        {
            context.UtcEndDate = null;
            context.UtcStartDate = null;

            var isError = ValidateStartEndDateTimeIntegrity(context);

            var isStartError = ValidateStartDateOrDateTime(context);

            var isEndError = ValidateEndDateOrDateTime(context);

            if (isStartError && isEndError)
            {
                // If any pair is incomplete, only the looser date check runs, because a missing
                // time has defaulted to 23:59; complete pairs get the full start/end rules.
                if (!isError)
                {
                    string error;
                    if (!ValidateStartAndEndDateRelationship(context.UtcStartDate, context.UtcEndDate, out error))
                    {
                        context.EndBeforeDateError = error;
                        context.StartAfterDateError = error;
                    }
                }
                else
                {
                    Dictionary<string, string> error;
                    if (!ValidateStartAndEndDateTimeRelationship(context.UtcStartDate, context.UtcEndDate, out error))
                    {
                        // Keys missing from the dictionary become null, which clears that field's
                        // error.
                        context.EndBeforeDateError = error.ContainsKey("EndBeforeDateError") ? error["EndBeforeDateError"] : null;
                        context.EndBeforeTimeError = error.ContainsKey("EndBeforeTimeError") ? error["EndBeforeTimeError"] : null;
                        context.StartAfterDateError = error.ContainsKey("StartAfterDateError") ? error["StartAfterDateError"] : null;
                        context.StartAfterTimeError = error.ContainsKey("StartAfterTimeError") ? error["StartAfterTimeError"] : null;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the typed count with int.TryParse under the current culture. Example: "3" sets
        /// UserDefersAllowed to 3, while "three" leaves it unchanged and sets the message and hint
        /// on two lines.
        /// </summary>
        private void ValidateDefermentNumberInput(ScheduleJobContext context)
        {
            int userDefersAllowed = 0;
            if (int.TryParse(context.UIUserDefersAllowed, out userDefersAllowed))
            {
                context.UserDefersAllowed = userDefersAllowed;
            }
            else
            {
                context.UserDefersAllowedError = Resources.RM_Invalid_Deferment_Number + Environment.NewLine + Resources.RM_Deferment_Number_Hint;
            }
        }

        /// <summary>
        /// Returns true when the end date is empty, or when it parses and lies at least an hour
        /// after now; otherwise it writes an error and returns false.
        /// </summary>
        private bool ValidateEndDateOrDateTime(ScheduleJobContext context)
        {
            bool canValidate = true;
            if (!string.IsNullOrEmpty(context.EndBeforeDate))
            {
                DateTime? timeStEnd = null;
                bool isException = false;
                try
                {
                    // The result is stored even when null; a format error leaves UtcEndDate null
                    // from the reset done earlier.
                    timeStEnd = ConverterStringToUTC(context.EndBeforeDate, context.EndBeforeTime, context.SelectedTimeZoneInfo);
                    context.UtcEndDate = timeStEnd;
                }
                catch (FormatException)
                {
                    isException = true;
                }

                if (isException)
                {
                    // Format errors mark only the date when no time was typed, and both fields
                    // otherwise, since the failed text may include either part.
                    if (string.IsNullOrEmpty(context.EndBeforeTime))
                        context.EndBeforeDateError = "Date format error";
                    else
                    {
                        context.EndBeforeDateError = "Date format error";
                        context.EndBeforeTimeError = "Time format error";
                    }

                    canValidate = false;
                }
                else
                {
                    // A null result means the local time falls in a gap of the selected zone, such
                    // as a skipped daylight-saving hour.
                    if (!timeStEnd.HasValue)
                    {
                        context.EndBeforeDateError = Resources.RMC_InvalidTimeInTimeZone;
                        context.EndBeforeTimeError = Resources.RMC_InvalidTimeInTimeZone;
                        canValidate = false;
                    }
                    else
                    {
                        string error;
                        if (!ValidateEndDateTime(timeStEnd, context.SelectedTimeZoneInfo, out error))
                        {
                            if (string.IsNullOrEmpty(context.EndBeforeTime))
                                context.EndBeforeDateError = error;
                            else
                            {
                                context.EndBeforeDateError = error;
                                context.EndBeforeTimeError = error;
                            }

                            canValidate = false;
                        }
                    }
                }
            }
            return canValidate;
        }

        /// <summary>
        /// Mirrors the end-date check for the start, but the start need only not be in the past.
        /// </summary>
        private bool ValidateStartDateOrDateTime(ScheduleJobContext context)
        {
            bool canValidate = true;
            if (!string.IsNullOrEmpty(context.StartAfterDate))
            {
                DateTime? timeStStart = null;
                bool isException = false;
                try
                {
                    timeStStart = ConverterStringToUTC(context.StartAfterDate, context.StartAfterTime, context.SelectedTimeZoneInfo);
                    context.UtcStartDate = timeStStart;
                }
                catch (FormatException)
                {
                    isException = true;
                }

                if (isException)
                {
                    if (string.IsNullOrEmpty(context.StartAfterTime))
                        context.StartAfterDateError = "Date format error";
                    else
                    {
                        context.StartAfterDateError = "Date format error";
                        context.StartAfterTimeError = "Time format error";
                    }

                    canValidate = false;
                }
                else
                {
                    if (!timeStStart.HasValue)
                    {
                        context.StartAfterDateError = Resources.RMC_InvalidTimeInTimeZone;
                        context.StartAfterTimeError = Resources.RMC_InvalidTimeInTimeZone;
                        canValidate = false;
                    }
                    else
                    {
                        string error;
                        if (!ValidateStartDateTime(timeStStart, context.SelectedTimeZoneInfo, out error))
                        {
                            if (string.IsNullOrEmpty(context.StartAfterTime))
                                context.StartAfterDateError = error;
                            else
                            {
                                context.StartAfterDateError = error;
                                context.StartAfterTimeError = error;
                            }

                            canValidate = false;
                        }
                    }
                }
            }
            return canValidate;
        }

        /// <summary>
        /// Returns true when each date/time pair is complete or fully empty, and false after
        /// flagging the missing half. Example: a start date without a start time sets
        /// StartAfterTimeError and returns false.
        /// </summary>
        private bool ValidateStartEndDateTimeIntegrity(ScheduleJobContext context)
        {
            bool isError = true;

            if (string.IsNullOrEmpty(context.StartAfterDate) && !string.IsNullOrEmpty(context.StartAfterTime))
            {
                context.StartAfterDateError = Resources.StartAfterDateError;
                isError = false;
            }
            else if (!string.IsNullOrEmpty(context.StartAfterDate) && string.IsNullOrEmpty(context.StartAfterTime))
            {
                context.StartAfterTimeError = Resources.StartAfterTimeError;
                isError = false;
            }


            if (string.IsNullOrEmpty(context.EndBeforeDate) && !string.IsNullOrEmpty(context.EndBeforeTime))
            {
                context.EndBeforeDateError = Resources.EndBeforeDateError;
                isError = false;
            }
            else if (!string.IsNullOrEmpty(context.EndBeforeDate) && string.IsNullOrEmpty(context.EndBeforeTime))
            {
                context.EndBeforeTimeError = Resources.EndBeforeTimeError;
                isError = false;
            }
            return isError;
        }

        /// <summary>
        /// Joins date and time with a space, using 23:59 when no time is given, and parses the text
        /// with the thread's current culture. Bad text throws FormatException, which the callers
        /// catch. The result is read as wall-clock time in the selected zone and converted to UTC.
        /// An empty date, or a time that does not exist in that zone, gives null.
        /// </summary>
        private DateTime? ConverterStringToUTC(string date, string time, TimeZoneInfo selectedTimeZoneInfo)
        {
            DateTime? timeSt = null;
            var sDefaultTime = "23:59";
            var time_ = string.IsNullOrEmpty(time) == true ? sDefaultTime : time;

            var currentCulture = Thread.CurrentThread.CurrentCulture;
            if (!string.IsNullOrEmpty(date))
            {
                var sStartDateTime = DateTime.Parse(date + " " + time_, currentCulture, DateTimeStyles.NoCurrentDateDefault);
                if (!selectedTimeZoneInfo.IsInvalidTime(sStartDateTime))
                    timeSt = TimeZoneInfo.ConvertTimeToUtc(sStartDateTime, selectedTimeZoneInfo);
            }
            return timeSt;
        }

        private bool ValidateStartAndEndDateRelationship(DateTime? utcStartDate, DateTime? utcEndDate, out string error)
        {
            bool canValidate = true;
            error = null;

            if (utcStartDate.HasValue && utcEndDate.HasValue)
            {
                // Only a later-day start with an earlier end fails; an end earlier on the same UTC
                // day passes this looser check.
                if (!utcStartDate.Value.Date.Equals(utcEndDate.Value.Date) && utcEndDate < utcStartDate)
                {
                    error = Resources.RMC_EndDateFollowStartDate;
                    canValidate = false;
                }
            }
            return canValidate;
        }

        private bool ValidateStartDateTime(DateTime? utcDateTime, TimeZoneInfo selectedTimeZoneInfo, out string error)
        {
            bool canValidate = true;
            error = null;

            // Now is carried into the selected zone and back to UTC to compare with the UTC start;
            // a start exactly at now passes.
            DateTime nowForTimeZone = TimeZoneInfo.ConvertTimeToUtc(TimeZoneInfo.ConvertTime(DateTime.Now, selectedTimeZoneInfo), selectedTimeZoneInfo);
            if (utcDateTime.HasValue && utcDateTime < nowForTimeZone)
            {
                error = Resources.RMC_StartDateTimePassed;
                canValidate = false;
            }
            return canValidate;
        }

        private bool ValidateEndDateTime(DateTime? utcDateTime, TimeZoneInfo selectedTimeZoneInfo, out string error)
        {
            bool canValidate = true;
            error = null;
            DateTime nowForTimeZone = TimeZoneInfo.ConvertTimeToUtc(TimeZoneInfo.ConvertTime(DateTime.Now, selectedTimeZoneInfo), selectedTimeZoneInfo);
            // Example: with now 14:00 UTC, an end at 14:45 gives 0.75 hours and the
            // lasting-interval error, while 15:00 passes.
            if (utcDateTime.HasValue && (utcDateTime.Value - nowForTimeZone).TotalHours < 1)
            {
                error = Resources.RMC_LastingIntervalRule;
                canValidate = false;
            }
            return canValidate;
        }

        private bool ValidateStartAndEndDateTimeRelationship(DateTime? UtcStartDate, DateTime? UtcEndDate, out Dictionary<string, string> error)
        {
            bool canValidate = true;
            error = new Dictionary<string, string>();

            // An end without a start, or a start without an end, flags both fields of the missing
            // side. With both present, the end must follow the start by at least an hour. Example:
            // start 10:00 and end 10:30 give 0.5 hours and the interval error on all four fields,
            // and end 10:00 gets the follow-start error. Two nulls pass with an empty dictionary.
            if (UtcStartDate == null && UtcEndDate.HasValue == true)
            {
                error.Add("StartAfterTimeError", Resources.RMC_Must_Provide_StartDateTime);
                error.Add("StartAfterDateError", Resources.RMC_Must_Provide_StartDateTime);
                canValidate = false;
            }

            if (UtcStartDate.HasValue == true && UtcEndDate == null)
            {
                error.Add("EndBeforeDateError", Resources.RMC_Must_Provide_EndDateTime);
                error.Add("EndBeforeTimeError", Resources.RMC_Must_Provide_EndDateTime);
                canValidate = false;
            }

            else if (UtcStartDate.HasValue)
            {
                if (UtcEndDate <= UtcStartDate)
                {
                    error.Add("EndBeforeDateError", Resources.RMC_EndDateTimeFollowStartDateTime);
                    error.Add("EndBeforeTimeError", Resources.RMC_EndDateTimeFollowStartDateTime);
                    error.Add("StartAfterTimeError", Resources.RMC_EndDateTimeFollowStartDateTime);
                    error.Add("StartAfterDateError", Resources.RMC_EndDateTimeFollowStartDateTime);
                    canValidate = false;
                }
                else if ((UtcEndDate - UtcStartDate).Value.TotalHours < 1)
                {
                    error.Add("EndBeforeDateError", Resources.RMC_ScheduleIntervalRule);
                    error.Add("EndBeforeTimeError", Resources.RMC_ScheduleIntervalRule);
                    error.Add("StartAfterTimeError", Resources.RMC_ScheduleIntervalRule);
                    error.Add("StartAfterDateError", Resources.RMC_ScheduleIntervalRule);
                    canValidate = false;
                }
            }
            return canValidate;
        }
    }
}

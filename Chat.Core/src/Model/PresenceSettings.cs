/*
 * Presence window settings held as one stored row: a start and end time, an away message,
 * escalation contact and group ids, and a daily flag. New instances start one minute from now and
 * end one month from now, both converted from local time to UTC. The setters raise no property
 * changes. The error helper is created on first access and kept out of the table by
 * IgnoreAttribute.
 */
using System;
using Chat.Core.Helpers;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.Model
{
    public class PresenceSettings : MvxNotifyPropertyChanged
    {
        private DateTime _startDate;
        private DateTime _endDate;
        private string _awayMessage;
        private ErrorHelper _errors;
        private bool _daily;
        private int _escalationContactId;
        private int _escalationGroupId;

        public PresenceSettings()
        {
            _startDate = DateTime.Now.AddMinutes(1).ToUniversalTime();
            _endDate = DateTime.Now.AddMonths(1).ToUniversalTime();
        }

        [PrimaryKeyAttribute]
        public int Id { get; set; }

        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
            }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
            }
        }

        public string AwayMessage
        {
            get { return _awayMessage; }
            set
            {
                _awayMessage = value;
            }
        }

        public int EscalationContactId
        {
            get { return _escalationContactId; }
            set
            {
                _escalationContactId = value;
            }
        }

        public int EscalationGroupId
        {
            get { return _escalationGroupId; }
            set
            {
                _escalationGroupId = value;
            }
        }

        public bool Daily
        {
            get { return _daily; }
            set
            {
                _daily = value;
            }
        }

        [IgnoreAttribute]
        public bool HasErrors
        {
            get { return Errors.HasErrors; }
        }

        [IgnoreAttribute]
        public ErrorHelper Errors
        {
            get
            {
                // Created on first read, so reading HasErrors also creates it.
                _errors = _errors ?? new ErrorHelper();
                return _errors;
            }
        }

        public PresenceSettings ShallowCopy()
        {
            // MemberwiseClone copies fields one by one. A copy therefore shares the same
            // ErrorHelper instance if one was already created, while its dates, ids and flags are
            // independent values.
            return (PresenceSettings)MemberwiseClone();
        }
    }
}

/*
 * LINQ to SQL entity mapped to dbo.tblRoomSessions, one object per row. Every setter compares with
 * the stored value and, only when it differs, raises PropertyChanging before the write and
 * PropertyChanged after it, which is how a DataContext learns that the object must be updated. The
 * UserId column and the aspnet_User association share state: assigning aspnet_User keeps the
 * user's tblRoomSessions collection and the UserId field in step. Once that association has been
 * loaded or assigned, UserId can no longer be set directly.
 */
namespace DomainObjects
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    [Table(Name="dbo.tblRoomSessions")]
    public class tblRoomSession : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// PropertyChanging is always raised with an empty property name, so one static instance is
        /// shared by every object and setter instead of being allocated on each change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _RoomSessionID;
        private Guid? _UserId;
        private string _Guid;
        private int _WaitingListID;
        private string _TutorUserName;
        private string _TutorComments;
        private bool _Active;
        private DateTime _DateCreated;
        private DateTime _DateModified;
        private bool _IsSessionOver;
        private bool _IsSessionStarted;
        private DateTime _SessionStartDate;
        private DateTime _SessionEndDate;
        /// <summary>
        /// EntityRef holds the related user; HasLoadedOrAssignedValue reports whether that user has
        /// been loaded or set, and both setters below depend on it.
        /// </summary>
        private EntityRef<aspnet_User> _aspnet_User;

        public tblRoomSession()
        {
            // EntityRef is a struct, so its default is an empty reference with no entity and
            // HasLoadedOrAssignedValue false.
            this._aspnet_User = default(EntityRef<aspnet_User>);
        }

        /// <summary>
        /// The database generates this identity, and AutoSync.OnInsert copies it back into the
        /// field after the insert is submitted. Until then a new session reads 0.
        /// </summary>
        [Column(Storage="_RoomSessionID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int RoomSessionID
        {
            get
            {
                return this._RoomSessionID;
            }
            set
            {
                // The equality test means that reassigning the same value raises no events, so the
                // object is not marked as changed.
                if (this._RoomSessionID != value)
                {
                    // PropertyChanging must fire before the field is written so that a listener
                    // can still capture the old state; PropertyChanged follows the write.
                    this.SendPropertyChanging();
                    this._RoomSessionID = value;
                    this.SendPropertyChanged("RoomSessionID");
                }
            }
        }

        /// <summary>
        /// Nullable, matching a UniqueIdentifier column without NOT NULL, so a session may have no
        /// linked user.
        /// </summary>
        [Column(Storage="_UserId", DbType="UniqueIdentifier")]
        public Guid? UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                if (this._UserId != value)
                {
                    // Once the user entity is loaded or assigned, a differing key would contradict
                    // it, so the setter throws. For example, after session.aspnet_User = u,
                    // setting session.UserId = otherId throws, while setting session.UserId =
                    // u.UserId does nothing because the values are equal. Change the link through
                    // aspnet_User instead.
                    if (this._aspnet_User.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._UserId = value;
                    this.SendPropertyChanged("UserId");
                }
            }
        }

        /// <summary>
        /// Stored as text in a VarChar(50) column, unlike the UniqueIdentifier-typed UserId.
        /// </summary>
        [Column(Storage="_Guid", DbType="VarChar(50)")]
        public string Guid
        {
            get
            {
                return this._Guid;
            }
            set
            {
                if (this._Guid != value)
                {
                    this.SendPropertyChanging();
                    this._Guid = value;
                    this.SendPropertyChanged("Guid");
                }
            }
        }

        /// <summary>
        /// A plain NOT NULL int with no association on this class, so no key check applies; a new
        /// object holds 0 until it is set.
        /// </summary>
        [Column(Storage="_WaitingListID", DbType="Int NOT NULL")]
        public int WaitingListID
        {
            get
            {
                return this._WaitingListID;
            }
            set
            {
                if (this._WaitingListID != value)
                {
                    this.SendPropertyChanging();
                    this._WaitingListID = value;
                    this.SendPropertyChanged("WaitingListID");
                }
            }
        }

        /// <summary>
        /// The setter accepts null. The column is NOT NULL and marked CanBeNull=false, so a null
        /// here cannot be stored.
        /// </summary>
        [Column(Storage="_TutorUserName", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
        public string TutorUserName
        {
            get
            {
                return this._TutorUserName;
            }
            set
            {
                 // String != compares contents, so assigning an equal string raises no events.
                 if (this._TutorUserName != value)
                {
                    this.SendPropertyChanging();
                    this._TutorUserName = value;
                    this.SendPropertyChanged("TutorUserName");
                }
            }
        }

        [Column(Storage="_TutorComments", DbType="NVarChar(500)")]
        public string TutorComments
        {
            get
            {
                return this._TutorComments;
            }
            set
            {
                if (this._TutorComments != value)
                {
                    this.SendPropertyChanging();
                    this._TutorComments = value;
                    this.SendPropertyChanged("TutorComments");
                }
            }
        }

        [Column(Storage="_Active", DbType="Bit NOT NULL")]
        public bool Active
        {
            get
            {
                return this._Active;
            }
            set
            {
                if (this._Active != value)
                {
                    this.SendPropertyChanging();
                    this._Active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// Nothing in this class fills DateCreated or DateModified. An unset value stays
        /// DateTime.MinValue, which is earlier than SQL Server's DateTime type can hold, so the
        /// caller must set both before submitting.
        /// </summary>
        [Column(Storage="_DateCreated", DbType="DateTime NOT NULL")]
        public DateTime DateCreated
        {
            get
            {
                return this._DateCreated;
            }
            set
            {
                if (this._DateCreated != value)
                {
                    this.SendPropertyChanging();
                    this._DateCreated = value;
                    this.SendPropertyChanged("DateCreated");
                }
            }
        }

        [Column(Storage="_DateModified", DbType="DateTime NOT NULL")]
        public DateTime DateModified
        {
            get
            {
                return this._DateModified;
            }
            set
            {
                if (this._DateModified != value)
                {
                    this.SendPropertyChanging();
                    this._DateModified = value;
                    this.SendPropertyChanged("DateModified");
                }
            }
        }

        /// <summary>
        /// IsSessionOver and IsSessionStarted are independent flags. Nothing here ties them to each
        /// other or to the session dates.
        /// </summary>
        [Column(Storage="_IsSessionOver", DbType="Bit NOT NULL")]
        public bool IsSessionOver
        {
            get
            {
                return this._IsSessionOver;
            }
            set
            {
                if (this._IsSessionOver != value)
                {
                    this.SendPropertyChanging();
                    this._IsSessionOver = value;
                    this.SendPropertyChanged("IsSessionOver");
                }
            }
        }

        [Column(Storage="_IsSessionStarted", DbType="Bit NOT NULL")]
        public bool IsSessionStarted
        {
            get
            {
                return this._IsSessionStarted;
            }
            set
            {
                if (this._IsSessionStarted != value)
                {
                    this.SendPropertyChanging();
                    this._IsSessionStarted = value;
                    this.SendPropertyChanged("IsSessionStarted");
                }
            }
        }

        /// <summary>
        /// Both session dates are NOT NULL and so need real values; the class does not check that
        /// the end date comes after the start date.
        /// </summary>
        [Column(Storage="_SessionStartDate", DbType="DateTime NOT NULL")]
        public DateTime SessionStartDate
        {
            get
            {
                return this._SessionStartDate;
            }
            set
            {
                if (this._SessionStartDate != value)
                {
                    this.SendPropertyChanging();
                    this._SessionStartDate = value;
                    this.SendPropertyChanged("SessionStartDate");
                }
            }
        }

        [Column(Storage="_SessionEndDate", DbType="DateTime NOT NULL")]
        public DateTime SessionEndDate
        {
            get
            {
                return this._SessionEndDate;
            }
            set
            {
                if (this._SessionEndDate != value)
                {
                    this.SendPropertyChanging();
                    this._SessionEndDate = value;
                    this.SendPropertyChanged("SessionEndDate");
                }
            }
        }

        /// <summary>
        /// ThisKey="UserId" makes UserId the foreign key for this link; its setter keeps the key
        /// and the related entity consistent.
        /// </summary>
        [Association(Name="aspnet_User_tblRoomSession", Storage="_aspnet_User", ThisKey="UserId", IsForeignKey=true)]
        public aspnet_User aspnet_User
        {
            get
            {
                return this._aspnet_User.Entity;
            }
            set
            {
                // The current user is captured first so that it can be detached after the
                // reference is overwritten.
                aspnet_User entity = this._aspnet_User.Entity;
                // The setter also proceeds when nothing has been loaded or assigned yet. On a new
                // session, assigning null therefore still runs and clears UserId.
                if (((entity != value) || !this._aspnet_User.HasLoadedOrAssignedValue))
                {
                    this.SendPropertyChanging();
                    if ((entity != null))
                    {
                        // The old link is dropped on both sides, first the reference and then the
                        // old user's collection, before the new link is made.
                        this._aspnet_User.Entity = null;
                        entity.tblRoomSessions.Remove(this);
                    }
                    this._aspnet_User.Entity = value;
                    if ((value != null))
                    {
                        value.tblRoomSessions.Add(this);
                        // The key is written to the field, not the UserId property, because that
                        // property would throw now that the reference holds an assigned value.
                        this._UserId = value.UserId;
                    }
                    else
                    {
                        // Detaching the user also nulls the foreign key, so the row is saved with
                        // no user.
                        this._UserId = default(Nullable<Guid>);
                    }
                    // Only an aspnet_User notification is raised; the UserId change made alongside
                    // it raises no event of its own.
                    this.SendPropertyChanged("aspnet_User");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The method is virtual so that subclasses can change how notifications are raised. It
        /// raises nothing when there are no subscribers.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Listeners receive the shared empty-name args, so they cannot tell which property
                // is about to change.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
    }

}

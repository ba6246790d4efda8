/*
 * Describes one ROM entry as a LINQ to SQL table row, holding a file name, a source type, a zip
 * index and a database-generated key. Each column setter does nothing when the value is unchanged.
 * Otherwise it raises PropertyChanging before storing the new value and PropertyChanged after, so
 * the data context can track the edit. Derived properties build the ROM path and the save path
 * inside isolated storage from the file name.
 */
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System;
using System.IO;

namespace vneslightmangopublic1.Gui
{
	[Table]
	public class NesEntry
        : INotifyPropertyChanged, INotifyPropertyChanging
    {
		/// <summary>
		/// These are the intended values for Type, but the Type setter accepts any string.
		/// </summary>
		public const string ZipType = "Zip";
		public const string IsolatedStoreFile = "IsoFile";
		
		// Path of ROMs on isolated file system
		public const string IsolatedFilePath = "roms";
		
		// Path of SaveFile on isolated file system
		public const string IsolatedSaveFilePath = "sav";
		
		// Name of ROM file
		private string _name;
        [Column]
        public string FileName
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    NotifyPropertyChanging("FileName");
                    _name = value;
                    NotifyPropertyChanged("FileName");
                }
            }
        }
		
		// Short name without filename extension
		public string ShortName
		{
			get
			{
				// Example: "mario.v1.nes" gives "mario.v1", because only the last dot is cut; a
				// name with no dot is returned whole.
				int dot = FileName.LastIndexOf('.');
				if (dot != -1)
					return FileName.Substring(0, dot);
				return FileName;
			}
		}
		
		// Type of this filesystem entry
		// Supports ZIP and ISOLATED FILE
		private string _type;
		[Column]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (_type != value)
                {
                    NotifyPropertyChanging("Type");
                    _type = value;
                    NotifyPropertyChanged("Type");
                }
            }
        }
		
		private long _zipIndex;
		[Column]
        public long ZipIndex
        {
            get
            {
                return _zipIndex;
            }
            set
            {
                if (_zipIndex != value)
                {
                    NotifyPropertyChanging("ZipIndex");
                    _zipIndex = value;
                    NotifyPropertyChanged("ZipIndex");
                }
            }
        }
		
		// Primary key
		private int _index;
        /// <summary>
        /// The database assigns Index on insert, and AutoSync copies the new value back into this
        /// object afterwards.
        /// </summary>
        [Column(IsPrimaryKey=true,IsDbGenerated=true,DbType="INT NOT NULL Identity",CanBeNull=false,AutoSync=AutoSync.OnInsert)]
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                if (_index != value)
                {
                    NotifyPropertyChanging("Index");
                    _index = value;
                    NotifyPropertyChanged("Index");
                }
            }
        }

		#region Observables
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Handlers are optional, so the event is raised only when at least one is attached.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        private void NotifyPropertyChanging(String propertyName)
        {
            if (null != PropertyChanging)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }
		#endregion
		
		public string FullPath
        {
            get
            {
                // Joins the roms folder with FileName, so "game.nes" becomes a path under roms.
                return Path.Combine(IsolatedFilePath, FileName);
            }
        }
		
		public string FullSaveFilePath
		{
			get
			{
				// Saves are keyed only by FileName under the sav folder, so any entries that share
				// a file name share one save file.
				return Path.Combine(IsolatedSaveFilePath, FileName);
			}
		}
	}
}

/*
 * Data classes and bindable models for UI lists: folder entries, hotkey assignments, air groups
 * gathered into armies, and army summaries. The notifying classes raise PropertyChanged from their
 * setters so bound views refresh. EventKeyAssign and CustomAirGroup raise it only when the value
 * really changes, while ArmyInfo raises it on every assignment. The collection types derive from
 * ObservableCollection, so adding or removing items notifies bound lists. CustomAirGroup's virtual
 * properties return fixed defaults and discard writes unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;


namespace cytevan.game.play
{
    // 文件夹列表数据
    public class FolderItemData
    {
        public String Name { set; get; }             // 条带文与件夹名称
        public String ImagePath { set; get; }        // 贴面的图片路径
        public FolderItemData(String name, String imagePath)
        {
            Name = name;
            ImagePath = imagePath;
        }
    }
    // 事件热键
    public class EventKeyAssign : INotifyPropertyChanged
    {
        private String m_Cmd = null;
        private String m_HotKey = null;
        private Boolean m_Reverse = false;
        public String Cmd
        {
            get { return m_Cmd; }
            // The protected setter means Cmd can only be set by the constructor or a subclass, so
            // the command name stays fixed while HotKey and Reverse remain editable.
            protected set { m_Cmd = value; }
        }
        public String HotKey
        {
            get { return m_HotKey; }
            set
            {
                // Comparing first keeps reassigning the same key from raising a needless change
                // event.
                if (m_HotKey != value)
                {
                    m_HotKey = value;
                    NotifyPropertyChanged("HotKey");
                }
            }
        }
        public Boolean Reverse
        {
            get { return m_Reverse; }
            set
            {
                if (m_Reverse != value)
                {
                    m_Reverse = value;
                    NotifyPropertyChanged("Reverse");
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // PropertyChanged is null while nothing is subscribed, so invoking it unchecked would
            // throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Leaves Cmd null; only the string overload assigns a command.
        /// </summary>
        public EventKeyAssign() { }
        public EventKeyAssign(string cmd)
        {
            Cmd = cmd;
        }
    }
    // 事件热键集合
    public class EventKeyAssigns : ObservableCollection<EventKeyAssign>
    {

    }

    public class CustomAirGroup : INotifyPropertyChanged
    {
        private bool isCurrent;     //全局唯一组标记，用于识别是否第一个分组

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

        /// <summary>
        /// Raises IsCurrent only on an actual change, so writing the same flag twice triggers one
        /// notification, not two.
        /// </summary>
        public Boolean IsCurrent
        {
            set
            {
                if (isCurrent != value)
                {
                    isCurrent = value;
                    OnPropertyChanged("IsCurrent");
                }
            }
            get { return isCurrent; }
        }

        /// <summary>
        /// The base implementation always reports false and ignores assignments; only an override
        /// can store a value.
        /// </summary>
        public virtual bool Player
        {
            get { return false; }
            set { }
        }

        public virtual string Name
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// These plain auto-properties raise no change notification, so a binding will not see
        /// later changes to them.
        /// </summary>
        public object Count { get; set; }
        public List<object> Counts { get; set; }

        public object Skill { get; set; }
        public List<object> Skills { get; set; }

        /// <summary>
        /// Like Name and Player, this returns null and drops writes unless a subclass overrides it.
        /// </summary>
        public virtual object Plane
        {
            get { return null; }
            set { }
        }

        public virtual object Icon
        {
            get { return null; }
            set { }
        }
        public virtual object IconBack
        {
            get { return null; }
            set { }
        }

        public object Loadout { get; set; }
        public ObservableCollection<object> Loadouts { get; set; }
    }

    public class CustomAirArmy : ObservableCollection<CustomAirGroup>, INotifyPropertyChanged
    {
        /// <summary>
        /// Goes through ObservableCollection's protected OnPropertyChanged, so the event is raised
        /// on the collection's own PropertyChanged. Name, Icon and Selected do not call it.
        /// </summary>
        protected void OnPropertyChanged(string propName)
        {
            base.OnPropertyChanged(new PropertyChangedEventArgs(propName));
        }

        public string Name { get; set; }
        public object Icon { get; set; }
        /// <summary>
        /// Virtual so a subclass can add notification or side effects; here it is a plain
        /// auto-property.
        /// </summary>
        public virtual CustomAirGroup Selected { get; set; }
    }

    public class CustomAirArmes : ObservableCollection<CustomAirArmy>
    {
        public CustomAirArmes() { }
    }

    public class ArmyInfo : INotifyPropertyChanged
    {
        private bool _isCurrent;
        private int _playersCount;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public int Index { get; set; }

        public string Name { get; set; }

        public object Icon { get; set; }

        public int PlayersCount
        {
            get { return _playersCount; }
            // Notifies on every set, even when the value is unchanged. Assigning 3 twice raises
            // two events.
            set
            {
                _playersCount = value;
                OnPropertyChanged("PlayersCount");
            }
        }

        public bool IsCurrent
        {
            get { return _isCurrent; }
            // Like PlayersCount, this notifies unconditionally. Clearing the flag on other armies
            // is left to the caller.
            set
            {
                _isCurrent = value;
                OnPropertyChanged("IsCurrent");
            }
        }
    }

    public class ArmiesCollection : ObservableCollection<ArmyInfo>
    {
        public ArmiesCollection() { }
    }
}

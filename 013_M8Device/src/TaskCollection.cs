using System;
using M8Device.Data;
using M8Device.PocketOutlook;
using System.Collections.Generic;

namespace M8Device
{    
    #region CEOutlook Task
    
	/// <summary>
	/// 抽象Task项类，实现与数据访问设施无关的CEOutlook对象模型抽象
	/// </summary>
    public abstract class TaskItem
    {
        public delegate void DataChangedDelegate(Task objContact, ChangeMode changeMode);
        public event DataChangedDelegate ContactDataChanged;


        #region Abstract class members
        public abstract string Body
        {
            get;
            set;
        }

        public abstract string Categories
        {
            get;
            set;
        }


        public abstract bool Complete
        {
            get;
            set;
        }

        public abstract DateTime? DateCompleted
        {
            get;
            set;
        }

        public abstract DateTime? DueDate
        {
            get;
            set;
        }

        public abstract OlImportance Importance
        {
            get;
            set;
        }
        public abstract bool IsRecurring
        {
            get;
            set;
        }

        public abstract int OID
        {
            get;
            set;
        }

        public abstract ReminderOptions ReminderOptions
        {
            get;
            set;
        }

        public abstract string ReminderSoundFile
        {
            get;
            set;
        }

        public abstract DateTime? ReminderTime
        {
            get;
            set;
        }

        public abstract bool ReminderSet
        {
            get;
            set;
        }

        public abstract olSensitivity Sensitivity
        {
            get;
            set;
        }

        public abstract DateTime? StartDate
        {
            get;
            set;
        }

        public abstract string Subject
        {
            get;
            set;
        }

        public abstract bool TeamTask
        {
            get;
            set;
        }

        public abstract RecurrencePattern RecurrencePattern
        {
            get;
            set;
        }
        #endregion

        #region abstract class method
        public abstract bool Save();
        public abstract bool Delete();
        #endregion
    }
    #endregion

	#region Task collection


	/// <summary>
	/// TaskCollection类实现OA模型在WINDOWS CE下的任务模块，
	/// 是对单个或多个Task对象的集合封装。该类派生自Dictionary类，
	/// 一般情况下，该类的每个成员代表了一条任务数据的记录。同时，该类定义了一系列基本为Task数据服务的方法，
	/// 通过这些方法可以实现用户访问和操作任务数据的功能。
	/// </summary>
	public class TaskCollection : Dictionary<int,Task>
	{
		#region 域
		/// <summary>
		/// Created on the first GetInstantiated call and shared by every caller after that. The
		/// methods here return fresh lists and never fill the dictionary itself.
		/// </summary>
		private static TaskCollection taskCollection = null;

		/// <summary>
		/// Tags in the device reply. Each tag is an int32 followed by its value: an int32 for
		/// flags, numbers and enums, or a string for text and dates. 14 and 17 have no case below.
		/// </summary>
		private const int ID = 0;
		private const int CATEGORIES = 1;
		private const int SUBJECT = 2;
		private const int IMPORTANCE = 3;
		private const int STARTDATE = 4;
		private const int DUEDATE = 5;
		private const int DATECOMPLETED = 6;
		private const int COMPLETE = 7;
		private const int SENSITIVITY = 8;
		private const int TEAMTASK = 9;
		private const int BODY = 10;
		private const int REMINDERSET = 11;
		private const int REMINDERTIME = 12;
		private const int REMINDEROPTIONS = 13;
		private const int RECURRENCESTARTDATE = 15;
		private const int RECURRENCEENDDATE = 16;
		private const int RECURRENCEPATTERNENDDATE = 18;
		private const int RECURRENCENONENDDATE = 19;
		private const int RECURRENCEOCCURRENCES = 20;
		private const int RECURRENCEINTERVAL = 21;
		private const int RECURRENCEDAYOFWEAK = 22;
		private const int RECURRENCEDAYOFMONTH = 23;
		private const int RECURRENCEINSTANCE = 24;
		private const int RECURRENCEDURATION = 25;
		private const int RECURRENCE_MONTH = 26;
		private const int ISRECURRING = 27;
		private const int REMINDERSOUNDFILE = 28;
		/// <summary>
		/// Closes one task record. TryParse adds the task built so far when it meets this tag.
		/// </summary>
		private const int ENDListItem = 65537;
		#endregion

		#region 构造函数及实例化
		/// <summary>
		/// 私有的构造方法——实现单例模式的构造方法
		/// </summary>  
		private  TaskCollection()
		{
			
		}

		/// <summary>
		/// 公共的静态实例方法，实现单例模式
		/// </summary>
		/// <returns>TaskCollection单个实例对象</returns>
		public  static TaskCollection GetInstantiated()
		{
			if(taskCollection ==null)
				taskCollection=new TaskCollection();
			return taskCollection;
		}
		#endregion

		#region 公有方法
		/// <summary>
		/// 根据起始时间和结束时间返回任务集合
		/// </summary>
		/// <param name="StartDate">起始时间</param>
        /// <param name="EndDate">截止时间</param>
        /// <param name="isCache">是否缓存</param>
		/// <returns>TaskCollection对象</returns>
		public List<Task> GetTasksByDay(DateTime StartDate,DateTime EndDate,bool isCache)
		{
			int result =0;
			ByteWriter writer=new ByteWriter();
			byte[] outData=new byte[0];

			// An end year of 3000 or later skips the device call, so the method returns null.
			// Dates go out as yyyy-MM-dd, dropping the time of day.
			if(EndDate.Year<3000)
			{
				writer.Write(StartDate.ToString("yyyy-MM-dd"));
				writer.Write(EndDate.ToString("yyyy-MM-dd"));
				byte[] buffer=writer.Buffer;
				result = RAPI.Instance.Invoke(Device.Instance.Agent.AgentDevicePath,"GetTaskByDay",buffer,out outData);
			}
			// Returns null, not an empty list, when the call fails or the reply is empty.
			if(result == 0 && outData!=null && outData.GetLength(0)>0)
			{
				return TryParse(ref outData);
			}
			return null;
		}

		/// <summary>
		/// 获取所有的任务集合
		/// </summary>
		/// <returns>TaskCollection对象</returns>
		public List<Task> GetAllTask()
		{
			int result =0;

			ByteWriter writer=new ByteWriter();
			byte[] outData=new byte[0];
			byte[] data = new byte[0];
			// Same reply handling as GetTasksByDay, but with an empty request payload.
			result = RAPI.Instance.Invoke(Device.Instance.Agent.AgentDevicePath,"GetAllTask",data,out outData);
			if(result == 0 && outData!=null && outData.GetLength(0)>0)
			{
                return TryParse(ref outData);
			}
			return null;

		}




		/// <summary>
		/// 删除知道ID的Task
		/// </summary>
		/// <param name="oIDList">要删除TaskID的集合</param>
		/// <returns>成功为true，否则为false</returns>
		public bool Delete(IntCollection oIDList)
		{
            // An empty list returns true without contacting the device.
            if (oIDList.Count == 0) return true;

			byte[] outData = new byte[0];
			ByteWriter writer=new ByteWriter();
			// IDs are written one after another in list order.
			foreach(int id in oIDList)
			{
				writer.Write(id);
			}
			byte[] buffer=writer.Buffer;
			int result = RAPI.Instance.Invoke(Device.Instance.Agent.AgentDevicePath,"DeleteTask",buffer,out outData);
			if(result == 0 && outData!=null && outData.GetLength(0)>0)
			{
				ByteReader reader=new ByteReader(ref outData);
				int back=reader.ReadInt32();
				if(back !=0)
				{
					return true;
				}
			}
            return false;
			
		}
		#endregion

		#region 私有方法

		/// <summary>
		/// 尝试解析缓冲区数据，每一个方法对应着传输协议的一个命令或命令的部分布局。
		/// 一个输入流解析方法是当用返回值调用一个方法时，该方法相应的所有的数据都被复制的输入流中
		/// </summary>
		/// <param name="inputStream">输入字节流</param>
		/// <returns>解析后的TaskCollection对象</returns>
        public  List<Task> TryParse(ref byte[] inputStream)
		{
            // Fields accumulate on one Task until the end tag. A field missing from a record keeps
            // the value a new Task starts with, and fields after the last end tag are dropped.
            List<Task> temp = new List<Task>();
			ByteReader reader=new ByteReader(ref inputStream);
			Task task=new Task();
			while(reader.ReadedPosition<reader.DataLength)
			{
				int tag=reader.ReadInt32();
				Console.WriteLine(tag);
				switch(tag)
				{
					case ID:
						task.OID=reader.ReadInt32();
						break;
					case CATEGORIES:
						task.Categories=reader.ReadString();
						break;
					case SUBJECT:
						task.Subject=reader.ReadString();
						break;
					case IMPORTANCE:
						task.Importance=(OlImportance)reader.ReadInt32();
						break;
					case STARTDATE:
						string startString=reader.ReadString();
                        DateTime startTime;
                        // DateTime.TryParse uses the current culture, so the desktop's date
                        // settings decide how device strings are read. An unparseable string
                        // clears StartDate, while a parsed year above 3000 leaves it unchanged.
                        if (DateTime.TryParse(startString, out startTime))
						{
							if(startTime.Year<=3000)
							{
                                task.StartDate = startTime;
							}

						}
						else
						{
							task.StartDate=null;
						}
						break;
					case DUEDATE:
						string dueString=reader.ReadString();
                        DateTime endDate;
                        if (DateTime.TryParse(dueString, out endDate))
                        {
                            // Due, completed and reminder dates accept years up to 4000. Beyond
                            // that the property is left unchanged, while an unparseable string
                            // sets it to null.
                            if (endDate.Year <= 4000)
                            {
                                task.DueDate = endDate;
                            }

                        }
                        else
                        {
                            task.DueDate = null;
                        }
						break;
					case DATECOMPLETED:
						string endDateComp=reader.ReadString();
                        DateTime endDateCom;
                        if (DateTime.TryParse(endDateComp, out endDateCom))
                        {
                            if (endDateCom.Year <= 4000)
                            {
                                task.DateCompleted = endDateCom;
                            }

                        }
                        else
                        {
                            task.DateCompleted = null;
                        }
						break;
					case COMPLETE:
						task.Complete=reader.ReadInt32()==0?false:true;
						break;
					case SENSITIVITY:
						task.Sensitivity=(olSensitivity)reader.ReadInt32();
						break;
					case TEAMTASK:
						task.TeamTask=reader.ReadInt32()==0?false:true;
						break;
					case BODY:
						task.Body=reader.ReadString();
						break;
					case REMINDERSET:
						task.ReminderSet=reader.ReadInt32()==0?false:true;
						break;
					case REMINDERTIME:
						string reminderTime=reader.ReadString();
                        DateTime remindTime;
						if(DateTime.TryParse(reminderTime,out remindTime))
						{
							if(remindTime.Year<=4000)
							{
                                task.ReminderTime = remindTime;
							}

						}
						else
						{
							task.ReminderTime=null;
						}
						break;
					case REMINDEROPTIONS:
						string option=Convert.ToString(reader.ReadInt32());
						// Enum.ToObject accepts any int, so values outside the named members pass
						// through unchecked.
						task.ReminderOptions=(ReminderOptions)Enum.ToObject(typeof(ReminderOptions),Convert.ToInt32(option));
						break;
                    case ISRECURRING:
						task.IsRecurring=reader.ReadInt32()==0?false:true;
						break;
					case RECURRENCESTARTDATE:
						string recurrenceStartTime=reader.ReadString();
                        DateTime recPatterSDate;
						if(DateTime.TryParse(recurrenceStartTime,out recPatterSDate))
						{
							// Recurrence dates differ from the task dates above: a year out of
							// range sets the property to null, just as an unparseable string does.
							if(recPatterSDate.Year<3000)
							{
                                task.RecurrencePattern.PatternStartDate = recPatterSDate;
							}
							else
							{
                                task.RecurrencePattern.PatternStartDate =null;
							}
						}
						else
						{
                            task.RecurrencePattern.PatternStartDate = null;
						}
						break;
					case RECURRENCEENDDATE:
						string recurrenceEndDate=reader.ReadString();
                        DateTime RecurStartTime;
                        if (DateTime.TryParse(recurrenceEndDate, out RecurStartTime))
                        {
                            if (RecurStartTime.Year <= 3000)
                            {
                                task.RecurrencePattern.StartTime = RecurStartTime;
                            }
                            else
                            {
                                task.RecurrencePattern.StartTime = null;
                            }
                        }
                        else
                        {
                            task.RecurrencePattern.StartTime = null;
                        }
						break;
					case RECURRENCENONENDDATE:
						task.RecurrencePattern.NoEndDate=reader.ReadInt32()==0?false:true;
						break;
					case RECURRENCEPATTERNENDDATE:
						string PatternEndDate=reader.ReadString();
                        DateTime PatterEndDate;
                        if (DateTime.TryParse(PatternEndDate, out PatterEndDate))
                        {
                            if (PatterEndDate.Year < 3000)
                            {
                                task.RecurrencePattern.PatternEndDate = PatterEndDate;
                            }
                            else
                            {
                                task.RecurrencePattern.PatternEndDate = null;
                            }
                        }
                        else
                        {
                            task.RecurrencePattern.PatternEndDate = null;
                        }
						break;
					case RECURRENCEOCCURRENCES:
						task.RecurrencePattern.Occurrences=reader.ReadInt32();
						break;
					case RECURRENCEINTERVAL:
						task.RecurrencePattern.Interval=reader.ReadInt32();
						break;
					case RECURRENCEDAYOFWEAK:
						// Any bit combination is kept as the mask, named or not.
						task.RecurrencePattern.DayOfWeekmask=(OlDaysOfWeek)Enum.ToObject(typeof(OlDaysOfWeek),reader.ReadInt32());
						break;
					case RECURRENCE_MONTH:
						task.RecurrencePattern.MonthOfYear=reader.ReadInt32();
						break;
					case RECURRENCEDAYOFMONTH:
						task.RecurrencePattern.DayOfMonth=reader.ReadInt32();
						break;
					case RECURRENCEINSTANCE:
						task.RecurrencePattern.Instance=reader.ReadInt32();
						break;
					case RECURRENCEDURATION:
						task.RecurrencePattern.Duration = reader.ReadInt32();
						break;
					case REMINDERSOUNDFILE:
						task.ReminderSoundFile=reader.ReadString();
						break;
					case ENDListItem:
						// A new Task is started so the next record shares no fields with the one
						// just added.
						temp.Add(task);
						task=new Task();
						break;	
					// An unknown tag consumes only its own four bytes. A new tag that carries a
					// value needs a case here, or its value is read as the next tag.
					default:
						continue;
				}
			}
			return temp;
		}

		#endregion
	}
	#endregion
}

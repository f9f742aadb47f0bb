/*
 * Holds the settings that describe how a task repeats. Task.Save picks the fields that apply to
 * the chosen RecurrenceType and serializes them. The DefaultValue attributes describe defaults to
 * designers and serializers but assign nothing; the only field given a starting value in code is
 * noEndDate, which is true.
 */
using System;
using System.ComponentModel;

namespace M8Device.PocketOutlook
{
	/// <summary>
	/// RecurrencePattern
	/// </summary>
	[Serializable]
	public class RecurrencePattern
	{
		#region 私有成员
		/// <summary>
		/// Task.Save uses this type to decide which other fields to send: the day-of-week mask, the
		/// day of month or the month of year.
		/// </summary>
		private RecurrenceType recurrenceType;
		private long dayOfMonth;
		private OlDaysOfWeek dayOfWeekmask;
		private long monthOfYear;
		/// <summary>
		/// Duration, Instance and the other members in this group are stored here but are not read
		/// by Task.Save.
		/// </summary>
		private long duration;
		private DateTime? patternStartDate;
		private DateTime? patternEndDate;
		private DateTime? startTime;
		private DateTime? endTime;
		private long instance;
		private long interval;
		private long occurrences;
		#endregion
        /// <summary>
        /// MemberwiseClone copies every field. The fields hold long, bool, nullable DateTime and
        /// the two pattern enumerations, so later edits to the clone's values do not show up in the
        /// original.
        /// </summary>
        public RecurrencePattern Clone() { //深度克隆一个 RecurrencePattern
            return (RecurrencePattern)this.MemberwiseClone();
        }

		#region 公有属性
		/// <summary>
		/// 获取或设置RecurrencePattern类型
		/// </summary>
		[DefaultValue(RecurrenceType.olRecursDaily)]
		public RecurrenceType RecurrenceType
		{
			get{return recurrenceType;}
			set{recurrenceType=value;}
		}

		/// <summary>
		/// 每月的天数
		/// </summary>
		public long DayOfMonth
		{
			get{return dayOfMonth;}
			set{dayOfMonth=value;}
		} 

		/// <summary>
		/// 一周的天数
		/// </summary>
		public OlDaysOfWeek DayOfWeekmask
		{
			get{return dayOfWeekmask;}
			set{dayOfWeekmask=value;}
		}

		/// <summary>
		/// 每年的月份
		/// </summary>
		public long MonthOfYear
		{
			get{return monthOfYear;}
			set{monthOfYear=value;}
		} 

		/// <summary>
		/// 每次Task的时间，以分钟计算
		/// </summary>
		public long Duration
		{
			get{return duration;}
			set{duration=value;}
		}

		/// <summary>
		/// RecurrencePattern开始时间
		/// </summary>
		public DateTime? PatternStartDate
		{
			get{return patternStartDate;}
			set{patternStartDate=value;}
		} 
		
		
		/// <summary>
		/// RecurrencePattern结束时间
		/// </summary>
		public DateTime? PatternEndDate
		{
			get{return patternEndDate;}
			set{patternEndDate=value;}
		} 

		/// <summary>
		/// 时间的开始
		/// </summary>
		public DateTime? StartTime
		{
			get{return startTime;}
			set{startTime=value;}
		} 

		/// <summary>
		/// 时间的结束
		/// </summary>
		public DateTime? EndTime
		{
			get{return endTime;}
			set{endTime=value;}
		} 

		/// <summary>
		/// 无结束时间，缺省为true，即为没有！
		/// </summary>
		[DefaultValue(true)]
		public bool NoEndDate
		{
			// When false, Task.Save sends Occurrences if it is above zero and otherwise
			// PatternEndDate. When true, neither is sent.
			get{return noEndDate;}
			set{ noEndDate=value;} 
		}
		bool noEndDate=true;
		/// <summary>
		/// 无论是被编辑和编辑的,月份重复任务中的第几个月份。
		/// </summary>
		[DefaultValue(0)]
		public long Instance
		{
			get{return instance;}
			set{instance=value;}
		} 

		/// <summary>
		/// 重复任务的重复间隔,缺省为0，即无重复
		/// </summary>
		[DefaultValue(0)]
		public long Interval
		{
			get{return interval;}
			set{interval=value;}
		} 

				

		/// <summary>
		/// 重复任务数目
		/// </summary>
		[DefaultValue(0)]
		public long Occurrences
		{
			get{return occurrences;}
			set{occurrences=value;}
		} 
		#endregion

	}
}

using System;
using Net.Sgoliver.NRtfTree.Core;
namespace M8Device.PocketOutlook
{
      /// <summary>
      /// 约会项状态
      /// </summary>
      public enum olBusyStatus
      {
            Free = 0,
            Tentative = 1,
            Busy = 2,
            OutOfOffice = 3
      }

      /// <summary>
      /// 保密选项
      /// </summary>
      public enum olSensitivity
      {
            Normal = 0,
            Personal = 1,
            Private = 2,
            Confidential = 3,
            None = 4
      }

      /// <summary>
      /// The values count up by 1 instead of using single bits, so each one is a field code. OR-ing
      /// codes does not give a set: for example, Categories | Subject = 1 | 2 = 3, which is
      /// Importance. TaskNone (0x10001) lies outside the 0x00 to 0x1C range of field codes.
      /// </summary>
      [Flags]
      public enum TaskFiled
      {
            OID = 0x00,
            Categories = 0x01,
            Subject = 0x02,
            Importance = 0x03,
            StartDate = 0x04,
            DueDate = 0x05,
            DateCompleted = 0x06,
            Complete = 0x07,
            Sensitivity = 0x08,
            TeamTask = 0x09,
            Body = 0x0A,
            ReminderSet = 0x0B,
            ReminderTime = 0x0C,
            ReminderOptions = 0x0D,
            TaskRecurrenceType = 0x0E,
            TaskRecurrenceStartDate = 0x0F,
            TaskRecurrenceStartTime = 0x10,
            TaskRecurrenceEndTime = 0x11,
            TaskRecurrenceEndDate = 0x12,
            TaskRecurrenceNoEndDate = 0x13,
            TaskRecurrenceOccurrences = 0x14,
            TaskRecurrenceInterval = 0x15,
            TaskRecurrenceDayOfWeekMask = 0x16,
            TaskRecurrenceDayOfMonth = 0x17,
            TaskRecurrenceInstance = 0x18,
            TaskRecurrenceDuration = 0x19,
            TaskRecurrenceMonthOfYear = 0x1A,
            TaskIsRecurring = 0x1B,
            ReminderSoundFile = 0x1C,
            TaskNone = 0x10001

      }
      /// <summary>
      /// 联系人的属性信息
      /// </summary>
      [Flags]
      public enum ContactProperty
      {
            /// <summary>
            /// 联系人编号  
            /// </summary>
            OID = 0x1000,

            /// <summary>
            /// 联系人所属分组 
            /// </summary>
            CATEGORIES = 0x101D,

            /// <summary>
            /// 联系人备注，一段文字。 
            /// </summary>
            BODY_TEXT = 0x101F,

            /// <summary>
            /// 全名 
            /// </summary>
            FILEAS = 0x0080,

            /// <summary>
            /// 联系人的头衔 
            /// </summary>
            TITLE = 0x0081,

            /// <summary>
            /// 联系人的名字 
            /// </summary>
            FIRST_NAME = 0x0082,

            /// <summary>
            /// 联系人的中间名 
            /// </summary>
            MIDDLE_NAME = 0x0083,

            /// <summary>
            /// 联系人的姓 
            /// </summary>
            LAST_NAME = 0x0084,

            /// <summary>
            /// 联系人的后缀 
            /// </summary>
            SUFFIX = 0x0085,

            /// <summary>
            /// 联系人的昵称 
            /// </summary>
            NICKNAME = 0x0086,

            /// <summary>
            /// 联系人的拼音名 
            /// </summary>
            YOMI_FIRSTNAME = 0x0087,

            /// <summary>
            /// 联系人的拼音姓 
            /// </summary>
            YOMI_LASTNAME = 0x0088,

            /// <summary>
            /// 联系人所在公司的拼音名 
            /// </summary>
            YOMI_COMPANY = 0x0089,

            /// <summary>
            /// 联系人所在公司的名字 
            /// </summary>
            COMPANY_NAME = 0x008A,

            /// <summary>
            /// 联系人的所属部门 
            /// </summary>
            DEPARTMENT = 0x008B,

            /// <summary>
            /// 联系人在公司的职位 
            /// </summary>
            JOB_TITLE = 0x008C,

            /// <summary>
            /// 联系人的上级经理姓名 
            /// </summary>
            MANAGER = 0x008D,

            /// <summary>
            /// 联系人的办公室区域/位置 
            /// </summary>
            OFFICE_LOCATION = 0x008E,

            /// <summary>
            /// 联系人的助手姓名 
            /// </summary>
            ASSISTANT_NAME = 0x008F,

            /// <summary>
            /// 联系人的第一个邮箱 
            /// </summary>
            EMAIL1_ADDRESS = 0x0090,

            /// <summary>
            /// 联系人的第二个邮箱 
            /// </summary>
            EMAIL2_ADDRESS = 0x0091,

            /// <summary>
            /// 联系人的第三个邮箱 
            /// </summary>
            EMAIL3_ADDRESS = 0x0092,

            /// <summary>
            /// 联系人的第一个即时通讯 
            /// </summary>
            IM1_ADDRESS = 0x0093,

            /// <summary>
            /// 联系人的第二个即时通讯 
            /// </summary>
            IM2_ADDRESS = 0x0094,

            /// <summary>
            /// 联系人的第三个即时通讯 
            /// </summary>
            IM3_ADDRESS = 0x0095,

            /// <summary>
            /// 联系人的手机号码 
            /// </summary>
            MOBILE_TELEPHONE_NUMBER = 0x0096,

            /// <summary>
            /// 联系人的公司第一个电话 
            /// </summary>
            BUSINESS_TELEPHONE_NUMBER = 0x0097,

            /// <summary>
            /// 联系人的公司第二个电话 
            /// </summary>
            BUSINESS2_TELEPHONE_NUMBER = 0x0098,

            /// <summary>
            /// 联系人家里的电话 
            /// </summary>
            HOME_TELEPHONE_NUMBER = 0x0099,

            /// <summary>
            /// 联系人家里的第二个电话 
            /// </summary>
            HOME2_TELEPHONE_NUMBER = 0x009A,

            /// <summary>
            /// 联系人的公司传真 
            /// </summary>
            BUSINESS_FAX_NUMBER = 0x009B,

            /// <summary>
            /// 联系人家里的传真 
            /// </summary>
            HOME_FAX_NUMBER = 0x009C,

            /// <summary>
            /// 联系人的传呼 
            /// </summary>
            PAGER_NUMBER = 0x009D,

            /// <summary>
            /// 联系人的车内电话 
            /// </summary>
            CAR_TELEPHONE_NUMBER = 0x009E,

            /// <summary>
            /// 联系人的对讲机号码 
            /// </summary>
            RADIO_TELEPHONE_NUMBER = 0x009F,

            /// <summary>
            /// 联系人的公司的主电话 
            /// </summary>
            COMPANY_TELEPHONE_NUMBER = 0x00A0,

            /// <summary>
            /// 联系人的助手的电话 
            /// </summary>
            ASSISTANT_TELEPHONE_NUMBER = 0x00A1,

            /// <summary>
            /// 短信 
            /// </summary>
            SMS = 0x10A2,

            /// <summary>
            /// 彩信 
            /// </summary>
            MMS = 0x10A3,

            /// <summary>
            /// 联系人的显示名称 
            /// </summary>
            DISPLAY_NAME = 0x10A4,

            /// <summary>
            /// 联系人的配偶名 
            /// </summary>
            SPOUSE = 0x00A5,

            /// <summary>
            /// 联系人的孩子的姓名 
            /// </summary>
            CHILDREN = 0x00A6,

            /// <summary>
            /// 联系人的个人主页网址 
            /// </summary>
            WEB_PAGE = 0x00A7,

            /// <summary>
            /// 联系人的电话铃声 
            /// </summary>
            RINGTONE = 0x00A8,

            /// <summary>
            /// 联系人的客户编号 
            /// </summary>
            CUSTOMERID = 0x00A9,

            /// <summary>
            /// 联系人的证件号码 
            /// </summary>
            GOVERNMENTID = 0x00AA,

            /// <summary>
            /// 联系人的帐户名 
            /// </summary>
            ACCOUNT_NAME = 0x00AB,

            /// <summary>
            /// 联系人的公司地址(总的) 
            /// </summary>
            BUSINESS_ADDRESS = 0x10C0,

            /// <summary>
            /// 联系人的公司地址(街道地址) 
            /// </summary>
            BUSINESS_ADDRESS_STREET = 0x00C1,
            /// <summary>
            /// 联系人联系人的公司地址(城市) 
            /// </summary>
            BUSINESS_ADDRESS_CITY = 0x00C2,

            /// <summary>
            /// 联系人的公司地址(省) 
            /// </summary>
            BUSINESS_ADDRESS_STATE = 0x00C3,

            /// <summary>
            /// 联系人的公司地址(邮政编码) 
            /// </summary>
            BUSINESS_ADDRESS_POSTAL_CODE = 0x00C4,

            /// <summary>
            /// 联系人的公司地址(国家) 
            /// </summary>
            BUSINESS_ADDRESS_COUNTRY = 0x00C5,

            /// <summary>
            /// 联系人的家庭地址(总地址) 
            /// </summary>
            HOME_ADDRESS = 0x10D0,

            /// <summary>
            /// 联系人的家庭地址(街道地址) 
            /// </summary>
            HOME_ADDRESS_STREET = 0x00D1,
            /// <summary>
            /// 联系人的家庭地址(城市) 
            /// </summary>
            HOME_ADDRESS_CITY = 0x00D2,

            /// <summary>
            /// 联系人的家庭地址(省) 
            /// </summary>
            HOME_ADDRESS_STATE = 0x00D3,

            /// <summary>
            /// 联系人的家庭地址(邮政编码) 
            /// </summary>
            HOME_ADDRESS_POSTAL_CODE = 0x00D4,

            /// <summary>
            /// 联系人的家庭地址(国家) 
            /// </summary>
            HOME_ADDRESS_COUNTRY = 0x00D5,

            /// <summary>
            /// 联系人的其它地址(总地址) 
            /// </summary>
            OTHER_ADDRESS = 0x10E0,

            /// <summary>
            /// 联系人的的其它地址(街道地址) 
            /// </summary>
            OTHER_ADDRESS_STREET = 0x00E1,

            /// <summary>
            /// 联系人的其它地址(城市) 
            /// </summary>
            OTHER_ADDRESS_CITY = 0x00E2,

            /// <summary>
            /// 联系人的其它地址(省) 
            /// </summary>
            OTHER_ADDRESS_STATE = 0x00E3,

            /// <summary>
            /// 联系人的其它地址(邮政编码) 
            /// </summary>
            OTHER_ADDRESS_POSTAL_CODE = 0x00E4,

            /// <summary>
            /// 联系人的其它地址(国家) 
            /// </summary>
            OTHER_ADDRESS_COUNTRY = 0x00E5,

            /// <summary>
            /// 联系人的昵称拼音 
            /// </summary>
            YOMI_FILEAS = 0x0101,

            /// <summary>
            /// 联系人的在SIM卡中的编号 
            /// </summary>
            SIM_PHONE = 0x0003,

            /// <summary>
            /// 联系人的生日，记录值为string。 
            /// </summary>
            BIRTHDAY = 0x00F0,

            /// <summary>
            /// 联系人的周年纪念日 
            /// </summary>
            ANNIVERSARY = 0x00F1,

            /// <summary>
            /// 联系人的智能分组 
            /// </summary>
            SMARTPROP = 0x00F8,

            /// <summary>
            /// 联系人的图片 
            /// </summary>
            PICTURE = 0x00FF,
      };

      /// <summary>
      /// MeetingStatus
      /// </summary>
      public enum MeetingStatus
      {
            /// <summary>
            /// The numbers are explicit and not consecutive (0, 1, 3, 5), so a new status must
            /// avoid 2 and 4 only if those numbers are assigned elsewhere.
            /// </summary>
            Meeting = 1,
            MeetingCanceled = 5,
            MeetingReceiver = 3,
            MeetingMeeting = 0
      }

      /// <summary>
      /// RecurrenceType
      /// </summary>
      public enum RecurrenceType
      {
            ///<summary>一次</summary>
            olRecursOnce = -1,

            ///<summary>每天</summary>
            olRecursDaily = 0,

            ///<summary>每周</summary>
            olRecursWeekly = 1,

            ///<summary>每月</summary>
            olRecursMonthly = 2,

            ///<summary>每月的第一个日子</summary>
            olRecursMonthNth = 3,

            ///<summary>每年</summary>
            olRecursYearly = 5,

            ///<summary>每年的第一个日子</summary>
            olRecursYearNth = 6,

            ///<summary>自定义</summary>
            olRecursCustom = 0x80
      }

      /// <summary>
      /// ReminderOptions
      /// </summary>
      public enum ReminderOptions
      {
            /// <summary>
            /// Each option is a single bit and options combine with OR. For example, olDialog |
            /// olSound = 0x4 | 0x8 = 0xC.
            /// </summary>
            olLED = 0x1,
            olVibrate = 0x2,
            olDialog = 0x4,
            olSound = 0x8,
            olRepeat = 0x10
      }

      /// <summary>
      /// OlDaysOfWeek
      /// </summary>
      [Flags]
      public enum OlDaysOfWeek
      {
            /// <summary>
            /// There is one bit per day, with Sunday as the lowest bit. For example, Monday to
            /// Friday is 0x2 | 0x4 | 0x8 | 0x10 | 0x20 = 0x3E, and all seven days are 0x7F.
            /// </summary>
            olSunday = 0x1,
            olMonday = 0x2,
            olTuesday = 0x4,
            olWednesday = 0x8,
            olThursday = 0x10,
            olFriday = 0x20,
            olSaturday = 0x40
      }

      /// <summary>
      /// CalendarField
      /// </summary>
      public enum EWMCalendarField
      {
            /// <summary>
            /// OID
            /// </summary>
            CalendarOID = 0,

            /// <summary>
            /// Categories
            /// </summary>
            CalendarCategories,

            /// <summary>
            /// Subject
            /// </summary>
            CalendarSubject,

            /// <summary>
            /// Start
            /// </summary>
            CalendarStart,

            /// <summary>
            /// Location
            /// </summary>
            CalendarLocation,

            /// <summary>
            /// Duration
            /// </summary>
            CalendarDuration,

            /// <summary>
            /// End
            /// </summary>
            CalendarEnd,

            /// <summary>
            /// AllDayEvent
            /// </summary>
            CalendarAllDayEvent,

            /// <summary>
            /// BusyStatus
            /// </summary>
            CalendarBusyStatus,

            /// <summary>
            /// Sensitivity
            /// </summary>
            CalendarSensitivity,

            /// <summary>
            /// Body
            /// </summary>
            CalendarBody,

            /// <summary>
            /// Recipients
            /// </summary>
            CalendarRecipients,

            /// <summary>
            /// MeetingStatus
            /// </summary>
            CalendarMeetingStatus,

            /// <summary>
            /// ReminderSet
            /// </summary>
            CalendarReminderSet,

            /// <summary>
            /// ReminderSoundFile
            /// </summary>
            CalendarReminderSoundFile,

            /// <summary>
            /// ReminderMinutesBeforeStart
            /// </summary>
            CalendarReminderMinutesBeforeStart,

            /// <summary>
            /// ReminderOptions
            /// </summary>
            CalendarReminderOptions,

            /// <summary>
            /// RecurrenceType
            /// </summary>
            CalendarRecurrenceType,

            /// <summary>
            /// RecurrenceStartDate
            /// </summary>
            CalendarRecurrenceStartDate,

            /// <summary>
            /// RecurrenceStartTime
            /// </summary>
            CalendarRecurrenceStartTime,

            /// <summary>
            /// RecurrenceEndTime
            /// </summary>
            CalendarRecurrenceEndTime,

            /// <summary>
            /// RecurrenceEndDate
            /// </summary>
            CalendarRecurrenceEndDate,

            /// <summary>
            /// RecurrenceNoEndDate
            /// </summary>
            CalendarRecurrenceNoEndDate,

            /// <summary>
            /// RecurrenceOccurrences
            /// </summary>
            CalendarRecurrenceOccurrences,

            /// <summary>
            /// RecurrenceInterval
            /// </summary>
            CalendarRecurrenceInterval,

            /// <summary>
            /// RecurrenceDayOfWeekMask
            /// </summary>
            CalendarRecurrenceDayOfWeekMask,

            /// <summary>
            /// RecurrenceDayOfMonth
            /// </summary>
            CalendarRecurrenceDayOfMonth,

            /// <summary>
            /// RecurrenceInstance
            /// </summary>
            CalendarRecurrenceInstance,

            /// <summary>
            /// RecurrenceDuration
            /// </summary>
            CalendarRecurrenceDuration,

            /// <summary>
            /// RecurrenceMonthOfYear
            /// </summary>
            CalendarRecurrenceMonthOfYear,

            /// <summary>
            /// RecurrenceIsRecurring
            /// </summary>
            CalendarRecurrenceIsRecurring,

            /// <summary>
            /// CalendarNone
            /// </summary>
            CalendarNone = 0x10001
      }
}

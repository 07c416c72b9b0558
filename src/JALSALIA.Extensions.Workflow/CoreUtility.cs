/*
 * Extension methods that give a SimpleMemberInfo user direct access to workflow data held by
 * singleton factories: consigns, the user's mapped calendar, and tasks. Tasks come from three
 * sources and are merged into one sequence ordered newest first. Two further helpers work on
 * workflow objects. One turns a task's combined status flags into semicolon-separated label text.
 * The other picks a handcraft step's default handlers according to the step's transactor type.
 */
using JALSALIA.CalendarUtility;
using JALSALIA.Common;
using JALSALIA.Workflow;
using System.Collections.Generic;
using System.Linq;

namespace JALSALIA.Extensions.Workflow
{
	public static class CoreUtility
    {
		public static IEnumerable<Consign> GetConsigns(this SimpleMemberInfo User)
		{
			return ConsignFactory.Instance().GetConsignsByUser(User);
		}

		public static IEnumerable<Consign> GetAllConsigns(this SimpleMemberInfo User)
		{
			return ConsignFactory.Instance().GetAllConsignsByUser(User);
		}

		public static Calendar GetCalendar(this SimpleMemberInfo User)
		{
			return CalendarFactory.Instance().GetUserMapCalendar(User);
		}

		public static IEnumerable<Task> GetTasks(this SimpleMemberInfo User)
		{
			List<Task> list = new List<Task>();
			// The three factory queries run immediately and fill one list. OfType<Task> drops any
			// element that is not a Task, including nulls. The descending sort by ReceiveDatetime
			// is deferred until the result is enumerated.
			list.AddRange(HandcraftTaskFactory.Instance().GetTasks(User).OfType<Task>());
			list.AddRange(AutoTaskFactory.Instance().GetTasks(User).OfType<Task>());
			list.AddRange(FlowReferenceTaskFactory.Instance().GetTasks(User).OfType<Task>());
			return from p in list
			orderby p.ReceiveDatetime descending
			select p;
		}

		public static IEnumerable<Task> GetTasks(this SimpleMemberInfo User, TaskStatusType thisTaskStatusType)
		{
			List<Task> list = new List<Task>();
			// Same merge and ordering as above, with the status filter passed to each of the three
			// factories.
			list.AddRange(HandcraftTaskFactory.Instance().GetTasks(User, thisTaskStatusType).OfType<Task>());
			list.AddRange(AutoTaskFactory.Instance().GetTasks(User, thisTaskStatusType).OfType<Task>());
			list.AddRange(FlowReferenceTaskFactory.Instance().GetTasks(User, thisTaskStatusType).OfType<Task>());
			return from p in list
			orderby p.ReceiveDatetime descending
			select p;
		}

		public static string GetTaskStatusComment(this Task thisTask)
		{
			string text = string.Empty;
			// Status is tested as a set of bit flags, so several labels can appear, always in this
			// fixed order. For example, Underway together with Returned gives the Underway label,
			// a semicolon, then the Returned label. A status with none of these flags gives an
			// empty string.
			if ((thisTask.Status & TaskStatusType.CommonPending) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "打开";
				}
				else
				{
					text += ";打开";
				}
			}
			if ((thisTask.Status & TaskStatusType.SavedOut) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "保存";
				}
				else
				{
					text += ";保存";
				}
			}
			if ((thisTask.Status & TaskStatusType.Achived) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "归档";
				}
				else
				{
					text += ";归档";
				}
			}
			if ((thisTask.Status & TaskStatusType.Suspend) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "暂停";
				}
				else
				{
					text += ";暂停";
				}
			}
			if ((thisTask.Status & TaskStatusType.ShouldPending) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "他人已处理";
				}
				else
				{
					text += ";他人已处理";
				}
			}
			if ((thisTask.Status & TaskStatusType.Idle) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "等待";
				}
				else
				{
					text += ";等待";
				}
			}
			if ((thisTask.Status & TaskStatusType.Underway) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "待处理";
				}
				else
				{
					text += ";待处理";
				}
			}
			if ((thisTask.Status & TaskStatusType.Returned) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "退回";
				}
				else
				{
					text += ";退回";
				}
			}
			if ((thisTask.Status & TaskStatusType.Successed) != TaskStatusType.None)
			{
				if (string.IsNullOrEmpty(text))
				{
					text = "完成";
				}
				else
				{
					text += ";完成";
				}
			}
			return text;
		}

		public static IEnumerable<SimpleMemberInfo> GetDefaultHandlers(this HandcraftStep thisStep, Task thisTask, SimpleMemberInfo thisUser)
		{
			// Transactor types that name users directly return the step's configured Handlers.
			// Relationship-based types are resolved against this task and user through
			// GetDisposeUsers. Any other type returns an empty list rather than null.
			switch (thisStep.Transactor)
			{
			case TransactorType.AnyUserWithinRole:
			case TransactorType.AnyUserWithinOrganizationUnit:
			case TransactorType.AnyUserWithinGroup:
			case TransactorType.ScalableUser:
			case TransactorType.SpecificUser:
			case TransactorType.StationWideAll:
			{
				return thisStep.Handlers;
			}
			case TransactorType.DepartmentManager:
			case TransactorType.DirectManager:
			case TransactorType.PositionManager:
			case TransactorType.Subordinate:
			case TransactorType.SubordinateExceptSelf:
			case TransactorType.Reporter:
			case TransactorType.ApplyForUser:
			case TransactorType.StationManager:
			{
				return thisStep.GetDisposeUsers(thisTask, thisUser, null);
			}
			default:
			{
				return new List<SimpleMemberInfo>();
			}
			}
		}
    }
}

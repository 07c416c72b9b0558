/*
 * Holds one scheduled job's settings and fire times: a required trimmed code, a name, job and
 * trigger type strings with their parameters, a validity flag, and previous and next fire times
 * that only this assembly can set. It can be built from a code, copied from a Basic_JobSchedulers
 * record, or cloned.
 */
using System;

namespace Basic_JobSchedulers
{
    public class JobDetail
    {
	    public JobDetail(string code)
	    {
		    if (string.IsNullOrEmpty(code))
		    {
			    throw new ArgumentException("Code 不能为空。");
		    }
		    code = code.Trim();
		    // Checked a second time after trimming, so a whitespace-only code such as "   " is
		    // rejected as well as null or empty.
		    if (string.IsNullOrEmpty(code))
		    {
			    throw new ArgumentException("Code 不能为空。");
		    }
		    this.Code = code;
		    this.PreviousFireTime = null;
		    this.NextFireTime = null;
		    this.Name = string.Empty;
		    this.JobType = string.Empty;
		    this.JobParamater = string.Empty;
		    this.TriggerType = string.Empty;
		    this.TriggerParamater = string.Empty;
		    this.Valid = false;
	    }

	    internal JobDetail(Basic_JobSchedulers jobSchedulers)
	    {
		    this.Code = jobSchedulers.Code;
		    this.PreviousFireTime = jobSchedulers.PreviousFireTime;
		    // Every other value is copied from the source record, but NextFireTime is not carried
		    // over and starts null.
		    this.NextFireTime = null;
		    this.Name = jobSchedulers.Name;
		    this.JobType = jobSchedulers.JobType;
		    this.JobParamater = jobSchedulers.JobParamater;
		    this.TriggerType = jobSchedulers.TriggerType;
		    this.TriggerParamater = jobSchedulers.TriggerParamater;
		    this.Valid = jobSchedulers.Valid;
	    }

	    public string Code
	    {
		    get;
		    private set;
	    }

	    public DateTime? PreviousFireTime
	    {
		    get;
		    internal set;
	    }

	    public DateTime? NextFireTime
	    {
		    get;
		    internal set;
	    }

	    public string Name
	    {
		    get;
		    set;
	    }

	    public string JobType
	    {
		    get;
		    set;
	    }

	    public string JobParamater
	    {
		    get;
		    set;
	    }

	    public string TriggerType
	    {
		    get;
		    set;
	    }

	    public string TriggerParamater
	    {
		    get;
		    set;
	    }

	    public bool Valid
	    {
		    get;
		    set;
	    }

	    internal JobDetail Clone()
	    {
		    // A shallow copy. Every field is a string, bool or nullable DateTime, so changing a
		    // property on the copy leaves the original unchanged.
		    return base.MemberwiseClone() as JobDetail;
	    }
    }
}

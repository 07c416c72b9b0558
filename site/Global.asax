<%@ Application Language="C#" %>
<script runat="server">
    // 程序启动: 各模块在此注册启动时要做的事
    void Application_Start(object sender, EventArgs e)
    {
        // 作业计划: 调度作业表中每个有效的作业
        Basic_JobSchedulers.JobSchedulers.Initialize = true;
    }
</script>

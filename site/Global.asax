<%@ Application Language="C#" %>
<script runat="server">
    // 程序启动: 各模块在此注册启动时要做的事
    void Application_Start(object sender, EventArgs e)
    {
        // Mono 报出应用程序域的动态目录却不建立它; 流程表单的编译 (PageFactory.GetAssemblies) 要列出其中的程序集
        System.IO.Directory.CreateDirectory(AppDomain.CurrentDomain.DynamicDirectory);
        // 门户: 程序库删除程序时删除指向它的成员应用
        PlatformManage.Style.Init();
        // 作业计划: 调度作业表中每个有效的作业
        Basic_JobSchedulers.JobSchedulers.Initialize = true;
    }

    // 登录服务的替身: 以 Web.config 的 OnLineMemberID 所指成员登录
    void Session_Start(object sender, EventArgs e)
    {
        Guid memberId = new Guid(System.Configuration.ConfigurationManager.AppSettings["OnLineMemberID"]);
        Session["OnLineUser"] = new JALSALIA.OnLineUser(memberId);
        Session["memid"] = memberId.ToString();
        Session["MemID"] = memberId.ToString();
    }
</script>

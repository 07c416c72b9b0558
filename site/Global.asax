<%@ Application Language="C#" %>
<script runat="server">
    // 程序启动: 各模块在此注册启动时要做的事
    void Application_Start(object sender, EventArgs e)
    {
    }
</script>

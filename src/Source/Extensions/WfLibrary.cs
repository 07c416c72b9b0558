/*
 * Installs, uninstalls and deletes the runtime parts of a workflow through extension methods on
 * Flow and HandcraftStep. Each install method first removes what the step or flow already has,
 * then builds new objects from the given XML elements through the factory singletons and saves
 * each one with Update. The flow also gets a matching program library entry whose Code is the flow
 * ID text. DeleteFlowRuntime removes these in order before removing the flow. DeleteFlowDesigntime
 * empties the flow's runtime IDs in the designer XML file.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Web.UI;
using System.Collections.Generic;
using Share;
using JALSALIA;
using JALSALIA.Common;
using JALSALIA.Workflow;
using Program = JALSALIA.ProgramLibrary.Program;

namespace JALSALIA.Extensions.Workflow
{
    /// <summary>
    /// 流程扩展类
    /// </summary>
    public static class WfLibrary
    {
        #region 实例函数

        #region 安装和卸载工作流

        /// <summary>
        /// 安装工作流-步骤WfButton配置
        /// </summary>
        public static void InstallWfButtonConfig(this HandcraftStep thisStep,IEnumerable<XElement> WfButtonConfigs)
        {
            // Replaces rather than merges. Sequence follows document order from 0, so three
            // elements get 0, 1 and 2. Each element needs an id attribute; otherwise reading Value
            // throws after the earlier items have already been saved.
            UnInstallWfButtonConfig(thisStep);
            int iSequence = 0;
            foreach (XElement wfButtonConfig in WfButtonConfigs)
            {
                WfButtonConfig newItem = WfButtonConfigFactory.Instance().Create();
                newItem.Sequence = iSequence;
                newItem.Step = thisStep;
                newItem.WfButton = WfButtonFactory.Instance().Load(wfButtonConfig.Attribute("id").Value);

                // Descendants matches reference elements at any depth under the config element.
                // Each one adds one loaded button to References before the single Update.
                foreach (XElement reference in wfButtonConfig.Descendants("reference"))
                {
                    newItem.References.Add(WfButtonFactory.Instance().Load(reference.Attribute("id").Value));
                }
                
                newItem.Update();
                iSequence++;
            }
        }

        /// <summary>
        /// 安装工作流-步骤WfDataField配置
        /// </summary>
        public static void InstallWfDataFieldConfig(this HandcraftStep thisStep, IEnumerable<XElement> WfDataFieldConfigs)
        {
            UnInstallWfDataFieldConfig(thisStep);
            int iSequence = 0;
            foreach (XElement wfDataFieldConfig in WfDataFieldConfigs)
            {
                WfDataFieldConfig newItem = WfDataFieldConfigFactory.Instance().Create();
                newItem.DataSet = wfDataFieldConfig.Attribute("dataset").Value;
                newItem.Field = wfDataFieldConfig.Attribute("field").Value;
                // status and checkstatus must be integer text, or Convert.ToInt32 throws. The
                // number is cast to the enum without a range check, so a value of 7 is stored even
                // if no member has that value.
                newItem.FieldStatus = (FieldStatusType)Convert.ToInt32(wfDataFieldConfig.Attribute("status").Value);
                newItem.FieldValidateStatus = (FieldValidateStatusType)Convert.ToInt32(wfDataFieldConfig.Attribute("checkstatus").Value);
                newItem.Sequence = iSequence;
                newItem.Step = thisStep;
                newItem.Update();
                iSequence++;
            }
        }

        /// <summary>
        /// 安装工作流-W_DataSet
        /// </summary>
        /// <param name="thisFlow"></param>
        /// <param name="WfDataSets"></param>
        public static void InstallWfDataSet(this Flow thisFlow, IEnumerable<XElement> WfDataSets)
        {
            UnInstallWfDataSet(thisFlow);
            foreach (XElement wfDataSet in WfDataSets)
            {
                WfDataSet newItem = WfDataSetFactory.Instance().Create();
                newItem.Connection = wfDataSet.Attribute("connection").Value;
                newItem.DataSet = wfDataSet.Attribute("dataset").Value;
                newItem.Flow = thisFlow;
                // Only the exact text "0" makes IsMaster false; "1", "false" and an empty value
                // all give true.
                newItem.IsMaster = (wfDataSet.Attribute("ismaster").Value == "0" ? false : true);
                newItem.PrimaryKey = wfDataSet.Attribute("primarykey").Value;
                newItem.Update();
            }
        }

        /// <summary>
        /// 安装工作流-ProgramLibrary
        /// </summary>
        public static void InstallProgramsLibrary(this Flow thisFlow)
        {
            // The entry is matched by Code equal to the flow ID's string form. The first match is
            // updated; if there is none, a new entry is inserted.
            Program thisProgram = JALSALIA.ProgramLibrary.Instance.GetPrograms().FirstOrDefault(p => p.Code == thisFlow.Id.ToString());
            if (thisProgram == null)
            {
                thisProgram = new Program();
                thisProgram.Code = thisFlow.Id.ToString();
                thisProgram.Explain = thisFlow.Name;
                thisProgram.FlowSort = string.Empty;
                // A new entry is managed by the root department and points at the shared workflow
                // page, with the flow ID in its query string.
                thisProgram.Manager = Members.Instance.GetRootDept().ID.ToString();
                thisProgram.ProgramSort = "flow";
                thisProgram.Sort = "流程";
                thisProgram.Title = thisFlow.Name;
                thisProgram.URL = System.Web.HttpContext.Current.Server.HtmlDecode("/PlatformApplications/WfPage/Default.aspx?flowid=" + thisFlow.Id.ToString());
                ProgramLibrary.InsertProgram(thisProgram);
            }
            else
            {
                // An existing entry only has Explain and Title refreshed; its URL, manager and
                // sort values stay as they were.
                thisProgram.Explain = thisFlow.Name;
                thisProgram.Title = thisFlow.Name;
                ProgramLibrary.UpdateProgram(thisProgram);
            }
        }


        /// <summary>
        /// 卸载工作流-步骤WfButton配置
        /// </summary>
        public static void UnInstallWfButtonConfig(this HandcraftStep thisStep)
        {
            var WfButtonConfigs = thisStep.GetWfButtonConfigs();
            // Repeatedly takes the last config, removes it and saves the removal until Count
            // reports 0.
            while (WfButtonConfigs.Count() > 0)
            {
                WfButtonConfig hitTest = WfButtonConfigs.LastOrDefault();
                hitTest.Remove();
                hitTest.Update();
            }
        }

        /// <summary>
        /// 卸载工作流-步骤WfDataField配置
        /// </summary>
        public static void UnInstallWfDataFieldConfig(this HandcraftStep thisStep)
        {
            var WfDataFieldConfigs = thisStep.GetWfDataFieldConfigs();
            while (WfDataFieldConfigs.Count() > 0)
            {
                WfDataFieldConfig hitTest = WfDataFieldConfigs.LastOrDefault();
                hitTest.Remove();
                hitTest.Update();
            }
        }

        /// <summary>
        /// 卸载工作流-W_DataSet
        /// </summary>
        /// <param name="thisFlow"></param>
        public static void UnInstallWfDataSet(this Flow thisFlow)
        {
            var WfDataSets = thisFlow.GetWfDataSets();
            while (WfDataSets.Count() > 0)
            {
                WfDataSet hitTest = WfDataSets.LastOrDefault();
                hitTest.Remove();
                hitTest.Update();
            }
        }

        /// <summary>
        /// 卸载工作流-ProgramLibrary
        /// </summary>
        public static void UninstallProgramsLibrary(this Flow thisFlow)
        {
            Program thisProgram = JALSALIA.ProgramLibrary.Instance.GetPrograms().FirstOrDefault(p => p.Code == thisFlow.Id.ToString());
            if (thisProgram != null)
            {
                ProgramLibrary.DeleteProgram(thisProgram);
            }
        }
        #endregion

        /// <summary>
        /// 清除设计文件中该工作流的运行时标识
        /// </summary>
        public static void DeleteFlowDesigntime(this Flow thisFlow)
        {
            // The designer file is FlowSerializer.xml under the FlowDesigner database folder; if
            // the file is absent, nothing happens.
            string sPath = Share.IO.GetAbsolutePath(Share.IO.GetDatabaseRelativePath("FlowDesigner")) + "FlowSerializer.xml";
            if (System.IO.File.Exists(sPath))
            {
                XElement xDoc = XElement.Load(sPath);
                // Every flow element is read for runtimeid until a match is found, so a flow
                // lacking that attribute ahead of the match makes this throw.
                XElement theElement = xDoc.Descendants("flow").FirstOrDefault(p => p.Attribute("runtimeid").Value == thisFlow.Id.ToString());
                if (theElement != null)
                {
                    foreach (XElement xStep in theElement.Descendants("step"))
                    {
                        xStep.Attribute("runtimeid").Value = string.Empty;
                    }
                    theElement.Attribute("runtimeid").Value = string.Empty;
                    // The file is deleted and rewritten as a new flowcontainer that holds only the
                    // flows: the others in their original order, then this flow last. Any other
                    // content under the old root is not carried over.
                    System.IO.File.Delete(sPath);
                    XElement xNewDoc = new XElement("flowcontainer",
                    new XAttribute("version", "1.0"),
                    new XElement("flows",
                        xDoc.Descendants("flow").Where(p => p.Attribute("id").Value != theElement.Attribute("id").Value),
                        theElement));
                    xNewDoc.Save(sPath);
                }
            }
        }

        /// <summary>
        /// 删除整个工作流
        /// </summary>
        public static void DeleteFlowRuntime(this Flow thisFlow)
        {
            if (thisFlow != null)
            {
                // A null flow is ignored. Only HandcraftStep steps carry button and data-field
                // configs, so other step kinds are skipped. Child configs, data sets and the
                // program entry are removed before the flow's own Remove and Update.
                foreach (HandcraftStep step in thisFlow.Steps.Where(p => p is HandcraftStep).Select(p => (HandcraftStep)p))
                {
                    step.UnInstallWfButtonConfig();
                    step.UnInstallWfDataFieldConfig();
                }
                thisFlow.UnInstallWfDataSet();
                thisFlow.UninstallProgramsLibrary();
                thisFlow.Remove();
                thisFlow.Update();
            }
        }

        /// <summary>
        /// 获取指定工作流下所有数据集
        /// </summary>
        public static IEnumerable<WfDataSet> GetWfDataSets(this Flow thisFlow)
        {
            // These getters pass straight through to the factory singletons; the uninstall loops
            // read through them.
            return WfDataSetFactory.Instance().GetWfDataSets(thisFlow);
        }

        /// <summary>
        /// 获取指定步骤下的所有子按钮
        /// </summary>
        public static IEnumerable<WfButtonConfig> GetWfButtonConfigs(this HandcraftStep thisStep)
        {
            return WfButtonConfigFactory.Instance().GetWfButtonConfigs(thisStep);
        }
        


        /// <summary>
        /// 获取指定步骤下的所有数据集控件
        /// </summary>
        public static IEnumerable<WfDataFieldConfig> GetWfDataFieldConfigs(this HandcraftStep thisStep)
        {
            return WfDataFieldConfigFactory.Instance().GetWfDataFieldConfigs(thisStep);
        }

        #endregion
    }
}

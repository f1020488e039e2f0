/*
 * Passes template operations on to an ITemplates implementation that Factory loads at construction
 * from the Callemex.Common.dll assembly, using the class name Callemex.Common.Templates. Each
 * method forwards its argument unchanged and returns the processor's result without adding any
 * logic.
 */
using System.Collections.Generic;
using Callemex.Message;

namespace Callemex.Common
{
   public class TemplatesBLL
    {
       /// <summary>
       /// The processor is set once in the constructor, and every method depends on it.
       /// </summary>
       private ITemplates processor;

       public TemplatesBLL()
       {
           string filename = "Callemex.Common.dll";
           string classname = "Callemex.Common.Templates";

           // The assembly file name and the full class name must match a class that implements
           // ITemplates; otherwise this cast throws.
           this.processor = (ITemplates)Callemex.Utils.Factory.CreateObject(filename, classname, Callemex.Utils.ImportComponentType.DotNetDll);
       }

       public MsResult Add(MsTemplate msTemplate)
       {
           return processor.Add(msTemplate);
       }

       public MsResult Update(MsTemplate msTemplate)
       {
           return processor.Update(msTemplate);
       }

       public MsResult Delete(string templateId)
       {
           return processor.Delete(templateId);
       }

       public MsTemplate GetTemplateById(string templateId)
       {
           return processor.GetTemplateById(templateId);
       }

       public List<MsTemplate> GetTemplateByType(string templateType)
       {
           return processor.GetTemplateByType(templateType);
       }
    }
}

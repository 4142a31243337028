/*
 * Looks up template records by name and category, or by category alone, by filling a
 * Templates.csTemplates object with the search keys, running its select method and passing the
 * object through PrepareResult.
 */
using Library.Infrastructure.Interface;
using Library.Tools;

namespace Library.Services
{
	public class TemplateService : ServiceBase
	{
		public TemplateService(bool throwException = false)
		{
			ThrowException = throwException;
		}

		public Templates.csTemplates GetTemplateByNameAndCategory(string name, string category)
		{
			var template = new Templates.csTemplates { Template_Name = name, Template_Category = category };
			template.SelectTemplates();
			return PrepareResult(template);
		}

		public bool IsTemplateExisted(string name, string category)
		{
			var template = GetTemplateByNameAndCategory(name, category);
			// A null result and a Template_ID of 0 both count as not found.
			return template != null ? template.Template_ID != 0 : false;
		}

        public Templates.csTemplates GetTemplatesByCategory(string category)
        {
            var template = new Templates.csTemplates { Template_Category = category };
            template.SelectTemplatesAll();
            return PrepareResult(template);
        }
	}
}

/*
 * Groups report components so several render as one: Add appends a child and returns the same
 * instance for chaining, and Render hands the shared worksheet and context to each child in the
 * order added.
 */
using System.Collections.Generic;
using OfficeOpenXml;

namespace JALVIVIK.Controllers
{
    public class CompositeComponent : ReportComponent
    {
        private readonly List<IReportComponent> _components = new List<IReportComponent>();

        public CompositeComponent()
        {
        }

        public CompositeComponent Add(IReportComponent component)
        {
            _components.Add(component);

            return this;
        }

        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context)
        {
            foreach (var component in _components)
                component.Render(worksheet, context);
        }
    }
}

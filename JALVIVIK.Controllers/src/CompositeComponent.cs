/*
 * Groups report components so that a single Render call draws them all on the same worksheet with
 * the same context.
 */
using JALVIVIK.Controllers.Models;
using JALVIVIK.Infrastructure;
using OfficeOpenXml;
using System.Collections.Generic;

namespace JALVIVIK.Controllers
{
    public class CompositeComponent : ReportComponent
    {
        private readonly List<IReportComponent> _components = new List<IReportComponent>();

        public CompositeComponent() { }

        /// <summary>
        /// Returns the same instance so additions can be chained.
        /// </summary>
        public CompositeComponent Add(IReportComponent component) {
            this._components.Add(component);
            return this;
        }

        /// <summary>
        /// Children render in the order they were added, so later ones can overwrite cells written
        /// by earlier ones.
        /// </summary>
        public override void Render(ExcelWorksheet worksheet, ExcelReportContext context) {
            foreach (IReportComponent component in this._components)
                component.Render(worksheet, context);
        }
    }
}

/*
 * Reads the teacher list from the table inside the fltcolumns-content div and maps each row to a
 * Teacher, using BasePage's table script.
 */
namespace JALVIVIK.Models.RPAFramework.PageRepository
{
    using System.Collections.Generic;

    using JALVIVIK.Models.DataModels;

    using OpenQA.Selenium;

    /// <summary>
    /// The info maestro.
    /// </summary>
    public class InfoMaestro : BasePage
    {
        /// <summary>
        /// The table.
        /// </summary>
        private readonly By table = By.XPath("//div[@class='fltcolumns-content']/table");

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoMaestro"/> class.
        /// </summary>
        /// <param name="driver">
        /// The driver.
        /// </param>
        public InfoMaestro(IWebDriver driver) : base(driver)
        {
        }

        /// <summary>
        /// The table's first row gives the header names. Each Teacher takes CI, Paterno, Materno
        /// and Nombres from its row by those header texts, and Idc holds the CI value.
        /// </summary>
        public List<Teacher> GetTeachers()
        {
            var teachers = new List<Teacher>();
            var table = this.GetElement(this.table);
            var tb = ExecuteJs_v2(table);
            foreach (JALVIVIK.Packages.Tables.Row row in tb)
            {
                Teacher item = new Teacher();

                item.Idc = row.GetValue("CI").ToString();
                item.Paterno = row.GetValue("Paterno").ToString();
                item.Materno = row.GetValue("Materno").ToString();
                item.Nombres = row.GetValue("Nombres").ToString();
                teachers.Add(item);
            }
            return teachers;
        }
    }
}

/*
 * Static event handlers that change the page settings of whichever menu the host reports as
 * selected, acting only on "NOTE" and "ATTENDANCE". Each handler edits the shared
 * AppData.PageSettingsNote or AppData.PageSettingsAttendance object in place, then upserts that
 * same object through one repository held by the class. The margin presets choose their four
 * values from the Landscape flag, the orientation handlers rotate the existing margins and flip
 * that flag, and the paper handlers take an entry from AppData.Pages. ModuleHandler has to be
 * assigned before any handler runs, because each one reaches the host through it.
 */
using System;
using System.Linq;
using JALVIVIK.Modules.ProvisionModule;
using System.ComponentModel.Composition;
using JALVIVIK.Core.Interfaces;
using JALVIVIK.Core;
using Powersoft.Controls.Toolkit;
using Powersoft.Controls.Ribbon;
using JALVIVIK.Models.Models;
using JALVIVIK.Models.Interfaces;
using JALVIVIK.Models;
using System.Windows.Forms;

namespace JALVIVIK.Modules.ProvisionModule
{
    public static class ProvisionCommandFacade
    {
        /// <summary>
        /// Null until assigned through ModuleHandler; every handler below dereferences it, so
        /// invoking one before assignment throws a NullReferenceException.
        /// </summary>
        static IModuleHandler moduleHandler;
        /// <summary>
        /// Created once during type initialization and shared by all handlers; if the factory
        /// throws, the first touch of the class, even the ModuleHandler setter, fails with a
        /// TypeInitializationException.
        /// </summary>
        static IPageSettingsRepository _PageSettingsRepository = RepositoryFactory.GetPageSettingsRepository();
        /// <summary>
        /// Plain pass-through with no null check; because the field is static, assigning again
        /// replaces the handler for every later call.
        /// </summary>
        public static IModuleHandler ModuleHandler
        {
            get
            {
                return moduleHandler;
            }
            set
            {
                moduleHandler = value;
            }
        }
        /// <summary>
        /// Shown modally and owned by the host form, so it stays above the main window. The cast
        /// only works if the host really is a Form.
        /// </summary>
        public static void ViewPageSetup(object sender, EventArgs e)
        {
            // ShowDialog hides a form on close instead of disposing it, so the using block is what
            // releases the view once the dialog returns.
            using (PageSetupView frm = new PageSetupView()
            {
                Owner = (Form)moduleHandler.Host
            })
            {
                frm.ShowDialog();
            }
        }
        /// <summary>
        /// Narrow preset: landscape sets Top 1.0 and the other three to 0.5, while portrait sets
        /// Left 1.0 and the other three to 0.5. The two sets are rotations of each other: portrait
        /// (T0.5, B0.5, L1.0, R0.5) passed through HorizontalPage's mapping gives T1.0, B0.5, L0.5,
        /// R0.5, which is the landscape set.
        /// </summary>
        public static void NarrowMargin(object sender, EventArgs e)
        {
            // A menu name other than the two cases, including null, matches nothing, so the
            // settings stay as they are and nothing is written.
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    // Only an exact true counts as landscape; any other value takes the portrait
                    // values.
                    if (AppData.PageSettingsNote.Landscape == true)
                    {
                        AppData.PageSettingsNote.Margins.Top = 1.0F;
                        AppData.PageSettingsNote.Margins.Bottom = 0.5F;
                        AppData.PageSettingsNote.Margins.Left = 0.5F;
                        AppData.PageSettingsNote.Margins.Right = 0.5F;
                    }
                    else
                    {
                        AppData.PageSettingsNote.Margins.Top = 0.5F;
                        AppData.PageSettingsNote.Margins.Bottom = 0.5F;
                        AppData.PageSettingsNote.Margins.Left = 1.0F;
                        AppData.PageSettingsNote.Margins.Right = 0.5F;
                    }
                    // The whole settings object is upserted once, after all four margins are set,
                    // so each click produces a single write.
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    if (AppData.PageSettingsAttendance.Landscape == true)
                    {
                        AppData.PageSettingsAttendance.Margins.Top = 1.0F;
                        AppData.PageSettingsAttendance.Margins.Bottom = 0.5F;
                        AppData.PageSettingsAttendance.Margins.Left = 0.5F;
                        AppData.PageSettingsAttendance.Margins.Right = 0.5F;
                    }
                    else
                    {
                        AppData.PageSettingsAttendance.Margins.Top = 0.5F;
                        AppData.PageSettingsAttendance.Margins.Bottom = 0.5F;
                        AppData.PageSettingsAttendance.Margins.Left = 1.0F;
                        AppData.PageSettingsAttendance.Margins.Right = 0.5F;
                    }
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
        /// <summary>
        /// Normal preset, same pattern as NarrowMargin: landscape gets Top 2.0 with 1.0 on the
        /// other edges, and portrait gets Left 2.0 with 1.0 on the other edges.
        /// </summary>
        public static void NormalMargin(object sender, EventArgs e)
        {
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    if (AppData.PageSettingsNote.Landscape == true)
                    {
                        AppData.PageSettingsNote.Margins.Top = 2.0F;
                        AppData.PageSettingsNote.Margins.Bottom = 1.0F;
                        AppData.PageSettingsNote.Margins.Left = 1.0F;
                        AppData.PageSettingsNote.Margins.Right = 1.0F;
                    }
                    else
                    {
                        AppData.PageSettingsNote.Margins.Top = 1.0F;
                        AppData.PageSettingsNote.Margins.Bottom = 1.0F;
                        AppData.PageSettingsNote.Margins.Left = 2.0F;
                        AppData.PageSettingsNote.Margins.Right = 1.0F;
                    }
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    if (AppData.PageSettingsAttendance.Landscape == true)
                    {
                        AppData.PageSettingsAttendance.Margins.Top = 2.0F;
                        AppData.PageSettingsAttendance.Margins.Bottom = 1.0F;
                        AppData.PageSettingsAttendance.Margins.Left = 1.0F;
                        AppData.PageSettingsAttendance.Margins.Right = 1.0F;
                    }
                    else
                    {
                        AppData.PageSettingsAttendance.Margins.Top = 1.0F;
                        AppData.PageSettingsAttendance.Margins.Bottom = 1.0F;
                        AppData.PageSettingsAttendance.Margins.Left = 2.0F;
                        AppData.PageSettingsAttendance.Margins.Right = 1.0F;
                    }
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
        /// <summary>
        /// Wide preset: landscape gets Top 2.5 with 2.0 elsewhere, and portrait gets Left 2.5 with
        /// 2.0 elsewhere. Like the other presets, it leaves Landscape unchanged and only reads it
        /// to choose the values.
        /// </summary>
        public static void WideMargin(object sender, EventArgs e)
        {
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    if (AppData.PageSettingsNote.Landscape == true)
                    {
                        AppData.PageSettingsNote.Margins.Top = 2.5F;
                        AppData.PageSettingsNote.Margins.Bottom = 2.0F;
                        AppData.PageSettingsNote.Margins.Left = 2.0F;
                        AppData.PageSettingsNote.Margins.Right = 2.0F;
                    }
                    else
                    {
                        AppData.PageSettingsNote.Margins.Top = 2.0F;
                        AppData.PageSettingsNote.Margins.Bottom = 2.0F;
                        AppData.PageSettingsNote.Margins.Left = 2.5F;
                        AppData.PageSettingsNote.Margins.Right = 2.0F;
                    }
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    if (AppData.PageSettingsAttendance.Landscape == true)
                    {
                        AppData.PageSettingsAttendance.Margins.Top = 2.5F;
                        AppData.PageSettingsAttendance.Margins.Bottom = 2.0F;
                        AppData.PageSettingsAttendance.Margins.Left = 2.0F;
                        AppData.PageSettingsAttendance.Margins.Right = 2.0F;
                    }
                    else
                    {
                        AppData.PageSettingsAttendance.Margins.Top = 2.0F;
                        AppData.PageSettingsAttendance.Margins.Bottom = 2.0F;
                        AppData.PageSettingsAttendance.Margins.Left = 2.5F;
                        AppData.PageSettingsAttendance.Margins.Right = 2.0F;
                    }
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
        /// <summary>
        /// Switches a landscape page to portrait by rotating its margins the opposite way to
        /// HorizontalPage, so calling one after the other restores the original four values.
        /// </summary>
        public static void VerticalPage(object sender, EventArgs e)
        {
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    // If the page is already portrait, the handler leaves early without saving, so
                    // a repeated click cannot rotate the margins a second time and put them out of
                    // step with the flag.
                    if (AppData.PageSettingsNote.Landscape != true)
                        break;
                    AppData.PageSettingsNote.Landscape = false;
                    // All four margins are copied first because each one is overwritten before the
                    // others are read.
                    float noteTop = AppData.PageSettingsNote.Margins.Top;
                    float noteBottom = AppData.PageSettingsNote.Margins.Bottom;
                    float noteLeft = AppData.PageSettingsNote.Margins.Left;
                    float noteRight = AppData.PageSettingsNote.Margins.Right;
                    // The mapping is Top = old Right, Bottom = old Left, Left = old Top, Right =
                    // old Bottom. For example, landscape wide (T2.5, B2.0, L2.0, R2.0) becomes
                    // T2.0, B2.0, L2.5, R2.0, which is the portrait wide preset.
                    AppData.PageSettingsNote.Margins.Top = noteRight;
                    AppData.PageSettingsNote.Margins.Bottom = noteLeft;
                    AppData.PageSettingsNote.Margins.Left = noteTop;
                    AppData.PageSettingsNote.Margins.Right = noteBottom;
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    if (AppData.PageSettingsAttendance.Landscape != true)
                        break;
                    // The same guard, copy and rotation as the NOTE case, applied to the
                    // attendance settings.
                    AppData.PageSettingsAttendance.Landscape = false;
                    float attendanceTop = AppData.PageSettingsAttendance.Margins.Top;
                    float attendanceBottom = AppData.PageSettingsAttendance.Margins.Bottom;
                    float attendanceLeft = AppData.PageSettingsAttendance.Margins.Left;
                    float attendanceRight = AppData.PageSettingsAttendance.Margins.Right;
                    AppData.PageSettingsAttendance.Margins.Top = attendanceRight;
                    AppData.PageSettingsAttendance.Margins.Bottom = attendanceLeft;
                    AppData.PageSettingsAttendance.Margins.Left = attendanceTop;
                    AppData.PageSettingsAttendance.Margins.Right = attendanceBottom;
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
        /// <summary>
        /// Portrait to landscape uses Top = old Left, Bottom = old Right, Left = old Bottom, Right
        /// = old Top, which is the inverse of VerticalPage's mapping.
        /// </summary>
        public static void HorizontalPage(object sender, EventArgs e)
        {
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    // If the page is already landscape, there is no rotation and no save, for the
                    // same reason as the guard in VerticalPage.
                    if (AppData.PageSettingsNote.Landscape == true)
                        break;
                    AppData.PageSettingsNote.Landscape = true;
                    float noteTop = AppData.PageSettingsNote.Margins.Top;
                    float noteBottom = AppData.PageSettingsNote.Margins.Bottom;
                    float noteLeft = AppData.PageSettingsNote.Margins.Left;
                    float noteRight = AppData.PageSettingsNote.Margins.Right;
                    // For example, portrait normal (T1.0, B1.0, L2.0, R1.0) becomes T2.0, B1.0,
                    // L1.0, R1.0, which is the landscape normal preset.
                    AppData.PageSettingsNote.Margins.Top = noteLeft;
                    AppData.PageSettingsNote.Margins.Bottom = noteRight;
                    AppData.PageSettingsNote.Margins.Left = noteBottom;
                    AppData.PageSettingsNote.Margins.Right = noteTop;
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    if (AppData.PageSettingsAttendance.Landscape == true)
                        break;
                    AppData.PageSettingsAttendance.Landscape = true;
                    float attendanceTop = AppData.PageSettingsAttendance.Margins.Top;
                    float attendanceBottom = AppData.PageSettingsAttendance.Margins.Bottom;
                    float attendanceLeft = AppData.PageSettingsAttendance.Margins.Left;
                    float attendanceRight = AppData.PageSettingsAttendance.Margins.Right;
                    AppData.PageSettingsAttendance.Margins.Top = attendanceLeft;
                    AppData.PageSettingsAttendance.Margins.Bottom = attendanceRight;
                    AppData.PageSettingsAttendance.Margins.Left = attendanceBottom;
                    AppData.PageSettingsAttendance.Margins.Right = attendanceTop;
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
        /// <summary>
        /// The paper chosen depends only on the order of AppData.Pages, since the first entry is
        /// taken; margins and orientation are left untouched.
        /// </summary>
        public static void LetterPaper(object sender, EventArgs e)
        {
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    // Pages must hold at least one entry, because First throws
                    // InvalidOperationException on an empty sequence.
                    AppData.PageSettingsNote.PaperSize = AppData.Pages.First();
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    AppData.PageSettingsAttendance.PaperSize = AppData.Pages.First();
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
        /// <summary>
        /// Takes the last entry of AppData.Pages; when Pages holds a single entry, this handler and
        /// LetterPaper set the same paper.
        /// </summary>
        public static void LegalPaper(object sender, EventArgs e)
        {
            string selectedMenu = moduleHandler.Host.GetSelectedMenu();
            switch (selectedMenu)
            {
                case "NOTE":
                    // Last, like First above, throws InvalidOperationException if Pages is empty.
                    AppData.PageSettingsNote.PaperSize = AppData.Pages.Last();
                    _PageSettingsRepository.Upsert(AppData.PageSettingsNote);
                    break;
                case "ATTENDANCE":
                    AppData.PageSettingsAttendance.PaperSize = AppData.Pages.Last();
                    _PageSettingsRepository.Upsert(AppData.PageSettingsAttendance);
                    break;
            }
        }
    }
}

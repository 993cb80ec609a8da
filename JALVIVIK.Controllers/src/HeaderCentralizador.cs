 /*
  * Draws a header at the top of each PDF page it is called for, using iText 7 event handling. The
  * constructor turns two image byte arrays into logos and keeps the teacher, school, course and
  * date data. HandleEvent runs for each page event, opens a canvas beneath the page's existing
  * content and lays out the table that makeHeader builds. That table flanks five centered school
  * lines with the two logos and places a nested four-column details table below them.
  */
 using iText.IO.Image; 
 using iText.Kernel.Events; 
 using iText.Kernel.Font; 
 using iText.Kernel.Geom; 
 using iText.Kernel.Pdf; 
 using iText.Kernel.Pdf.Canvas;
 using iText.Layout; 
 using iText.Layout.Borders; 
 using iText.Layout.Element; 
 using iText.Layout.Properties; 
 using JALVIVIK.Models.DataModels;
using System;
 
 
 namespace JALVIVIK.Controllers 
 { 
     class HeaderCentralizador : IEventHandler 
     { 
         Image _bachillerato;
         Image _regular;
         Profesor _profesor;
         UnidadEducativa _ue;
         Curso _curso;
         String _fecha;

         /// <summary>
         /// The fonts load when the instance is created, before the constructor body runs. The
         /// relative paths resolve against the current working directory.
         /// </summary>
         PdfFont _font = PdfFontFactory.CreateFont("../../fonts/Montserrat-Regular.ttf");
        PdfFont _bold = PdfFontFactory.CreateFont("../../fonts/Montserrat-Bold.ttf"); 
         PdfFont _italic = PdfFontFactory.CreateFont("../../fonts/Montserrat-Medium.ttf");

         /// <summary>
         /// These are percent widths for the two tables. The outer table holds logo, text and logo.
         /// The inner table alternates a label column and a value column twice per row.
         /// </summary>
         float[] colWidthHeader = { 15, 70, 15 }; 
         float[] colWidthHeader2 = {23, 37, 8, 32}; 


        /// <summary>
        /// The first byte array becomes the left logo and the second the right one. profesor, ue,
        /// curso and curso.nivel are dereferenced only in makeHeader, so a null there fails when a
        /// page is rendered, not here.
        /// </summary>
        public HeaderCentralizador(byte[] _head1, byte[] _head2, Profesor profesor, UnidadEducativa ue, Curso curso, String fecha)
         { 
             _bachillerato = new Image(ImageDataFactory.Create(_head1));
             _regular = new Image(ImageDataFactory.Create(_head2));
            _profesor = profesor;
            _ue = ue;
            _curso=curso;
            _fecha = fecha;
         } 
         public void HandleEvent(Event currentEvent) 
         { 
             // The cast assumes the handler is registered for a document event. Any other Event
             // type throws InvalidCastException.
             PdfDocumentEvent docEvent = (PdfDocumentEvent) currentEvent; 
             PdfDocument pdf = docEvent.GetDocument(); 
             PdfPage page = docEvent.GetPage(); 
             // NewContentStreamBefore puts the header in a stream drawn before the page's own
             // content, so body content painted later lies over it.
             PdfCanvas canvas = new PdfCanvas( page.NewContentStreamBefore(), page.GetResources(), pdf); 
             // The box keeps a 35pt margin on each side, and its top sits 20pt below the page top.
             // On an A4 page (595 x 842) this gives x 35, y 662, width 525 and height 160, so the
             // body needs about 180pt free at the top.
             Rectangle headerArea = new Rectangle(35, page.GetPageSize().GetTop() - 180, page.GetPageSize().GetRight() - 70, 160);
            Canvas canvasLayout = new Canvas(canvas, headerArea);
            canvasLayout.Add(makeHeader(docEvent));
        } 

         private Table makeHeader(PdfDocumentEvent docEvent) 
         { 
             Cell cell; 
             Table header = new Table(UnitValue.CreatePercentArray(colWidthHeader)).UseAllAvailableWidth(); 
            header.SetBorder(Border.NO_BORDER);
            header.SetPadding(0);
            // ScaleToFit fits each logo into a 40 x 40 box and keeps its aspect ratio.
            _bachillerato.ScaleToFit(40, 40);
            _regular.ScaleToFit(40, 40); 
             // Both logo cells span 5 rows. Table cells fill left to right, so the order is left
             // logo, ministry line, right logo, and then the next four cells stack in the middle
             // column.
             cell = new Cell(5, 1).Add(_bachillerato).SetHorizontalAlignment(iText.Layout.Properties.HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER); 
             header.AddCell(cell); 
            cell = new Cell(1, 1).Add(new Paragraph("MINISTERIO \nDE EDUCACION").SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER));
             cell.SetBorder(Border.NO_BORDER).SetPadding(0).SetFont(_font).SetFontSize(10);
             header.AddCell(cell); 
             cell = new Cell(5, 1).Add(_regular.SetHorizontalAlignment(iText.Layout.Properties.HorizontalAlignment.RIGHT)).SetHorizontalAlignment(iText.Layout.Properties.HorizontalAlignment.RIGHT);
            cell.SetBorder(Border.NO_BORDER); 
             header.AddCell(cell);

             cell = new Cell(1, 1).Add(new Paragraph( "\"" + _ue.nombre + "\"").SetFixedLeading(10).SetTextAlignment(TextAlignment.CENTER)); 
             cell.SetBorder(Border.NO_BORDER).SetPadding(0).SetFont(_font).SetFontSize(12); 
             header.AddCell(cell);

            cell = new Cell(1, 1).Add(new Paragraph("SIE " + _ue.sie)
                 .SetFixedLeading(8)
                 .SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER)
                 .SetPadding(0)
                 .SetFont(_italic)
                 .SetFontSize(8);
            header.AddCell(cell);

            cell = new Cell(1, 1).Add(new Paragraph("Distrito: " + _ue.distrito)
                 .SetFixedLeading(8)
                 .SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER)
                 .SetPadding(0)
                 .SetFont(_italic)
                 .SetFontSize(8);
            header.AddCell(cell); 
             // The year comes from the clock at render time, not from _fecha.
             cell = new Cell(1, 1).Add(new Paragraph("Gestion "+DateTime.Now.Year)
                 .SetFixedLeading(8)
                 .SetTextAlignment(TextAlignment.CENTER));
            cell.SetBorder(Border.NO_BORDER)
                 .SetPadding(0)
                 .SetFont(_italic)
                 .SetFontSize(8);
            header.AddCell(cell); 

             // The date cell spans all four columns. The eight cells after it wrap into two rows
             // of label/value pairs: Docente and level, then Nombre and teacher name, then
             // Paralelo y Grado and grade, then C.I and ID.
             Table header2 = new Table(UnitValue.CreatePercentArray(colWidthHeader2)).UseAllAvailableWidth();
            header2.SetPadding(0);
            cell = new Cell(1, 4);
            cell.Add(new Paragraph(_fecha)
                 .SetTextAlignment(TextAlignment.CENTER));
            cell.SetFont(_font).SetFontSize(10).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("Docente: ")
                 .SetFixedLeading(10)
                 .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(_font).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(_curso.nivel.descripcion)
                 .SetFixedLeading(10));
            cell.SetFont(_bold).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(" Nombre: ")
                 .SetFixedLeading(10)
                 .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(_font).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(_profesor.nombre)
                 .SetFixedLeading(10));
            cell.SetFont(_bold).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(" Paralelo y Grado: ")
                 .SetFixedLeading(10)
                 .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(_font).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            // This prints the grade, then the parallel in quotes. For example, grade 3 and
            // parallel A give 3 "A".
            cell.Add(new Paragraph(_curso.grado +
                 " \"" + _curso.paralelo + "\"")
                 .SetFixedLeading(10));
            cell.SetFont(_bold).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph("C.I: ")
                 .SetFixedLeading(10)
                 .SetTextAlignment(TextAlignment.RIGHT));
            cell.SetFont(_font).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            cell = new Cell();
            cell.Add(new Paragraph(_profesor.ci)
                 .SetFixedLeading(10));
            cell.SetFont(_bold).SetFontSize(8).SetBorder(Border.NO_BORDER);
            header2.AddCell(cell);

            // Spanning all three columns places the inner table in a sixth row, below the logos
            // and the centered block.
            cell = new Cell(1, 3); 
             cell.Add(header2); 
            cell.SetBorder(Border.NO_BORDER).SetPadding(0);
            header.AddCell(cell); 
             return header; 
         } 
     } 
 }

/*
 * Drives two jigs from the referenced plug-in namespaces through test-only commands, then checks
 * what gets committed. TEST_kolko_jig feeds a new circle to EntityJigger over repeated drags and
 * adds it only if no drag was cancelled. TEST_drag_jig appends a line and a text at a far base
 * point inside an open transaction, drags them with DrawJigger7, then either moves them and
 * commits or aborts. JigTests hands this assembly to Cad so these commands exist, runs
 * WG_PI_start, and answers the prompts.
 */
using System.IO;
using baza_zbrojenia;
using kolko_detal_zw;
using Xunit;
using ZwSoft.ZwCAD.ApplicationServices;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.Geometry;
using ZwSoft.ZwCAD.Runtime;

namespace PI.Tests
{
    /// <summary>
    /// Commands of the tests' own, loaded into the host beside the plug-ins: they drive the jigs that the
    /// WPF controls drive (003's EntityJigger, 001's DrawJigger7) the way those controls do.
    /// </summary>
    public class JigCommands
    {
        [CommandMethod("TEST_kolko_jig")]
        public void KolkoJig()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite);
                Circle c = new Circle();
                EntityJigger jigger = new EntityJigger(c);
                PromptResult res;
                // Each drag is followed by advancing jigger.mCurJigFactorNumber, so the next drag
                // reads the next input; the loop stops on a cancel or once the number passes 2.
                do
                {
                    res = doc.Editor.Drag(jigger);
                    jigger.mCurJigFactorNumber++;
                } while (res.Status != PromptStatus.Cancel && !(jigger.mCurJigFactorNumber > 2));
                // Returning before Commit leaves the transaction uncommitted, so after a cancel
                // the circle is never added.
                if (res.Status == PromptStatus.Cancel) return;
                btr.AppendEntity(c);
                tr.AddNewlyCreatedDBObject(c, true);
                tr.Commit();
            }
        }

        [CommandMethod("TEST_drag_jig")]
        public void DragJig()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(doc.Database.CurrentSpaceId, OpenMode.ForWrite);
                // The base point lies far from any pick, so the move shows plainly: picking (5,7)
                // shifts everything by (100005,100007).
                Point3d basePt = new Point3d(-100000, -100000, 0);
                DrawJigger7 jig = new DrawJigger7(basePt);
                foreach (Entity e in new Entity[] { new Line(basePt, basePt + new Vector3d(10, 0, 0)), new DBText { TextString = "1", AlignmentPoint = basePt, HorizontalMode = TextHorizontalMode.TextCenter, Height = 2 } })
                {
                    btr.AppendEntity(e);
                    tr.AddNewlyCreatedDBObject(e, true);
                    // Entities go into the database first and the jig gets the same objects, which
                    // are later moved or thrown away with the transaction.
                    jig.AddEntity(e);
                }
                // Abort rolls back the appended line and text, which is why a cancelled drag
                // leaves no added objects.
                if (doc.Editor.Drag(jig).Status != PromptStatus.OK) { tr.Abort(); return; }
                // Moves the database entities by the drag's final displacement before the commit
                // keeps them.
                jig.TransformEntities();
                tr.Commit();
            }
        }
    }

    public class JigTests
    {
        /// <summary>
        /// This assembly's path goes to Cad, so the host loads the TEST_ commands above alongside
        /// the plug-ins.
        /// </summary>
        private static readonly string Self = typeof(JigTests).Assembly.Location;

        [Fact]
        public void EntityJigger_takes_the_centre_then_the_radius()
        {
            using (var cad = new Cad(Self))
            {
                cad.Do("WG_PI_start");
                // Centre (10,20) and then point (15,20) give radius 5; in the next check a bare
                // 7.5 is taken as the radius itself.
                Assert.Contains("Circle layer=0 colour=256 linetype=ByLayer centre (10,20,0) r 5", cad.Do("TEST_kolko_jig", "10,20", "15,20"));
                Assert.Contains("centre (0,0,0) r 7.5", cad.Do("TEST_kolko_jig", "0,0", "7.5"));
                Assert.DoesNotContain("Circle", cad.Do("TEST_kolko_jig", "0,0", "ESC"));
            }
        }

        [Fact]
        public void DrawJigger7_moves_its_entities_by_the_picked_displacement_and_a_cancel_drops_them()
        {
            using (var cad = new Cad(Self))
            {
                cad.Do("WG_PI_start");
                string r = cad.Do("TEST_drag_jig", "5,7");
                Assert.Contains("Line layer=0 colour=256 linetype=ByLayer (5,7,0) (15,7,0)", r);
                Assert.Contains("\"1\" at (5,7,0)", r);
                Assert.DoesNotContain("\n+ ", cad.Do("TEST_drag_jig", "ESC"));
            }
        }
    }
}

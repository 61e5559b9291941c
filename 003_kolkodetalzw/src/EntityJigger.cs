/*
 * Lets the user draw a ZWCAD circle interactively in two steps: first its centre, then its radius
 * as a distance from that centre. For the active step held in mCurJigFactorNumber, Sampler reads
 * input into mCenter or mRadius, and Update copies that value onto the circle being dragged. This
 * class never changes mCurJigFactorNumber, so reaching the radius step relies on code outside it
 * setting the public field.
 */
using System;

/* BIBLIOTEKA ZWCAD */
using ZwSoft.ZwCAD.Runtime;
using ZwSoft.ZwCAD.EditorInput;
using ZwSoft.ZwCAD.DatabaseServices;
using ZwSoft.ZwCAD.Geometry;

namespace kolko_detal_zw
{
    public class EntityJigger : EntityJig
    {
        private Circle mEntity;

        // Główny rozkaz (2 kroki)
        public int mCurJigFactorNumber = 1;    //! NUMER AKTYWNEGO KROKU

        // Tymczasowe wartości wprowadzane przez użytkownika
        public Point3d mCenter = new Point3d();
        /// <summary>
        /// Starts at the smallest radius Sampler accepts, so the preview circle is never
        /// zero-sized.
        /// </summary>
        public double mRadius = 0.0001;


        /// <summary>
        /// The entity passed in must be a Circle; any other type casts to null and setting Center
        /// then throws.
        /// </summary>
        public EntityJigger(Entity ent) : base(ent) 
        {
            mEntity = ent as Circle;
            mEntity.Center = mCenter;
            mEntity.Radius = mRadius;
        }


        /// <summary>
        /// Returns true after applying the current step's value; a step number other than 1 or 2
        /// returns false and leaves the circle unchanged.
        /// </summary>
        protected override Boolean Update()
        {
            switch (mCurJigFactorNumber)
            {
                // ! Kolejno dla kolejnych kroków
                case 1:
                    (Entity as Circle).Center = mCenter;
                    break;
                case 2:
                    (Entity as Circle).Radius = mRadius;
                    break;

                default:
                    return (false);
            }

            return (true);
        }


        //! Sprawdzenie wejścia na danym kroku 
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            switch (mCurJigFactorNumber)
            {
                case 1:
                    {
                        JigPromptPointOptions curJigPointOpt 
                            = new JigPromptPointOptions("\nWskaż centrum kółka detalu:");

                        PromptPointResult curJigPointRes = prompts.AcquirePoint(curJigPointOpt);


                        if (curJigPointRes.Status == PromptStatus.Cancel)
                            return (SamplerStatus.Cancel);

                        // An exact repeat of the stored point returns NoChange, so no redraw is
                        // requested.
                        if (curJigPointRes.Value.Equals(mCenter))
                        {
                            return (SamplerStatus.NoChange);
                        }

                        mCenter = curJigPointRes.Value;

                        return (SamplerStatus.OK);
                    }
                case 2:

                    {
                        JigPromptDistanceOptions curJigDistOpt
                             = new JigPromptDistanceOptions("\nWskaż zasięg kółka detalu:");
                        // Measuring from mCenter makes the entered distance the radius itself.
                        curJigDistOpt.BasePoint = mCenter;

                        PromptDoubleResult curJigDistRes = prompts.AcquireDistance(curJigDistOpt);

                        if (curJigDistRes.Status == PromptStatus.Cancel)
                            return (SamplerStatus.Cancel);

                        if (curJigDistRes.Value.Equals(mRadius))
                        {
                            return (SamplerStatus.NoChange);
                        }

                        // A distance such as 0.00005 is ignored with NoChange, keeping the last
                        // valid radius.
                        if (curJigDistRes.Value < 0.0001)
                        {
                            return (SamplerStatus.NoChange); // zabezpieczenie przed promieniem 0
                        }

                        mRadius = curJigDistRes.Value;

                        return (SamplerStatus.OK);
                    }
            }

            // Step numbers other than 1 or 2 report OK without prompting.
            return (SamplerStatus.OK);
        }
    }
}

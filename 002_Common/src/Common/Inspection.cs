/*
 * Routes inspection records to one optional sink: Track drops records whose name is exactly
 * "LANGUAGE", and drops all records while Instance.Publish is null.
 */
namespace Common
{
    public class Inspection
    {

        //singleton instance
        public static Inspection Instance = new Inspection();

        public IInspect Publish;

        public static void Track(string uniqueness, INSPECTION eInspection, string description)
        {
            if (uniqueness == "LANGUAGE")
                return;

            if (Inspection.Instance.Publish == null) return;

            Inspection.Instance.Publish.Process(InspectEventArgs.New(uniqueness, eInspection, description));
        }
    }
}

using System;
using Sport.Apps.Core.Enumerations;

namespace Sport.Apps.Core.Vm.Flat
{
    /// <summary>
    /// Live comment line. Picto picks its icon.
    /// </summary>
    public class AppFlatCommentVm : AppFlatLine
    {
        public AppFlatCommentVm()
            : base(FlatLineIdSport.LiveComment)
        {

        }
        public string Id { get; set; }
        public int Sequence { get; set; }
        public string Time { get; set; }
        public string Libelle { get; set; }
        public int Picto { get; set; }
        /// <summary>
        /// -1 means no icon. Some codes share the "whistle" or "racket" icon, and any other value
        /// uses the lower-cased Pictos enum name. A value with no enum member yields an empty
        /// string, meaning no icon.
        /// </summary>
        private string PictoName
        {
            get
            {
                switch (Picto)
                {
                    //Return empty string otherwise it will look at res/comments file and won't find any picture
                    case -1:
                        return String.Empty; 
                    case 11:
                    case 12:
                    case 18:
                    case 19:
                        return "whistle";
                    case 4:
                    case 5:
                        return "racket";
                }
                string name = Enum.GetName(typeof(Betradar.Model.Pictos), Picto);
                return name != null ? name.ToLower() : String.Empty;
            }
            
        }

        public String PictoUrlAndroid
        {
            get
            {
                // Android resource name, for example "res:sport_comments_whistle". Empty when
                // there is no icon.
                return !string.IsNullOrEmpty(PictoName) ? "res:sport_comments_" + PictoName : "";
            }
        }
        public bool HasPicto {get { return PictoName != String.Empty; } }

        public bool IsBold { get; set; }
        public bool IsFunFact { get; set; }
    }
}

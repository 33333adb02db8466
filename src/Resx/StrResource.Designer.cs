namespace EvmeTec.Resx {
    /// <summary>
    ///   지역화된 문자열 등을 찾기 위한 강력한 형식의 리소스 클래스입니다.
    /// </summary>
    // 이 클래스는 ResGen 또는 Visual Studio와 같은 도구에서 StronglyTypedResourceBuilder
    // 클래스를 통해 자동으로 생성되었습니다.
    // 멤버를 추가하거나 제거하려면 .ResX 파일을 편집한 다음 /str 옵션을 사용하여 ResGen을
    // 다시 실행하거나 VS 프로젝트를 다시 빌드하십시오.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StrResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StrResource() {
        }
        
        /// <summary>
        ///   이 클래스에서 사용하는 캐시된 ResourceManager 인스턴스를 반환합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvmeTec.Resx.StrResource", typeof(StrResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   이 강력한 형식의 리소스 클래스를 사용하여 모든 리소스 조회에 대한 현재 스레드의 CurrentUICulture
        ///   속성을 재정의합니다.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string back {
            get {
                return ResourceManager.GetString("back", resourceCulture);
            }
        }
        
        public static string checkdongle {
            get {
                return ResourceManager.GetString("checkdongle", resourceCulture);
            }
        }
        
        public static string checkmouse {
            get {
                return ResourceManager.GetString("checkmouse", resourceCulture);
            }
        }
        
        public static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        public static string congratulationmessage {
            get {
                return ResourceManager.GetString("congratulationmessage", resourceCulture);
            }
        }
        
        public static string conndongle {
            get {
                return ResourceManager.GetString("conndongle", resourceCulture);
            }
        }
        
        public static string connmouse {
            get {
                return ResourceManager.GetString("connmouse", resourceCulture);
            }
        }
        
        public static string connmouse1 {
            get {
                return ResourceManager.GetString("connmouse1", resourceCulture);
            }
        }
        
        public static string followsteps {
            get {
                return ResourceManager.GetString("followsteps", resourceCulture);
            }
        }
        
        public static string guidemessage {
            get {
                return ResourceManager.GetString("guidemessage", resourceCulture);
            }
        }
        
        public static string laptopNeedPower {
            get {
                return ResourceManager.GetString("laptopNeedPower", resourceCulture);
            }
        }
        
        public static string next {
            get {
                return ResourceManager.GetString("next", resourceCulture);
            }
        }
        
        public static string pair {
            get {
                return ResourceManager.GetString("pair", resourceCulture);
            }
        }
        
        public static string pairfail {
            get {
                return ResourceManager.GetString("pairfail", resourceCulture);
            }
        }
        
        public static string pleaseNote {
            get {
                return ResourceManager.GetString("pleaseNote", resourceCulture);
            }
        }
        
        public static string promptSpareCable {
            get {
                return ResourceManager.GetString("promptSpareCable", resourceCulture);
            }
        }
        
        public static string pulgdongle {
            get {
                return ResourceManager.GetString("pulgdongle", resourceCulture);
            }
        }
        
        public static string retry {
            get {
                return ResourceManager.GetString("retry", resourceCulture);
            }
        }
        
        public static string shutdownrazerapps {
            get {
                return ResourceManager.GetString("shutdownrazerapps", resourceCulture);
            }
        }
        
        public static string step1 {
            get {
                return ResourceManager.GetString("step1", resourceCulture);
            }
        }
        
        public static string step2 {
            get {
                return ResourceManager.GetString("step2", resourceCulture);
            }
        }
        
        public static string strpairretry {
            get {
                return ResourceManager.GetString("strpairretry", resourceCulture);
            }
        }
        
        public static string success {
            get {
                return ResourceManager.GetString("success", resourceCulture);
            }
        }
        
        public static string title {
            get {
                return ResourceManager.GetString("title", resourceCulture);
            }
        }
        
        public static string utility {
            get {
                return ResourceManager.GetString("utility", resourceCulture);
            }
        }
    }
}

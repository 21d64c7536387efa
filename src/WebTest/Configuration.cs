/*
 * Holds two shared NodeConfiguration presets, built once by the static constructor before first
 * use. One is for comment nodes, with a one-parameter name pattern; the other is for the web test
 * root, with a fixed name and no parameters.
 */
namespace WindowsFormsApplication1.WebTest
{
    public static class Configuration
    {
        public static NodeConfiguration WebTestNodeConf;
        public static NodeConfiguration CommentNodeConf;

        static Configuration()
        {
            CommentNodeConf = new NodeConfiguration()
                                  {
                                      NodeIconIndex = (int)WebTestImageList.Comment,
                                      NodeNamaPattern = "Comment Text is: $0",
                                      NodeNameParameters = new[] {"CommentText"}
                                  };


            WebTestNodeConf = new NodeConfiguration()
                                  {
                                      NodeIconIndex = 0,
                                      NodeNamaPattern = "WebTest",
                                      NodeNameParameters = new string[] {}
                                  };
        }
    }
}

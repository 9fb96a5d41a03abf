/*
 * Drives a WinForms WebBrowser on the calling thread. It waits for page loads by sleeping and
 * pumping messages until DocumentCompleted sets a flag, finds form elements by name or id, fills
 * in text, and clicks or submits through the DOM objects via reflection. Login uses the elements
 * named email, pass and login, Permissions submits the element with id confirm_grant_form, and
 * getUserEmail reads the email field back. Every lookup reads webBrowser.Document, so a load has
 * to finish before any of these run.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading; //for thread.sleep


namespace Facebook
{
    public class WebAutomation
    {
        private WebBrowser webBrowser;
        /// <summary>
        /// Set true by the DocumentCompleted handler and reset at the start of each
        /// waitLoadFinished.
        /// </summary>
        private bool loadFinished = false;

        public WebAutomation(WebBrowser webBrowser)
        {
            this.webBrowser = webBrowser;
            // The handler stays subscribed for this object's lifetime, and webBrowserSet replaces
            // the browser without moving the subscription to the new one.
            webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            loadFinished = true;
        }

        public WebBrowser webBrowserSet
        {
             set { webBrowser = value; }
        }

        /// <summary>
        /// Resets the flag, then polls every 100 ms for at most 1000 rounds, about 100 seconds, and
        /// stops at the first DocumentCompleted. DoEvents is needed because the event arrives
        /// through this thread's message loop. Reaching the timeout just returns, and a completion
        /// that fired before the call is ignored.
        /// </summary>
        public void waitLoadFinished()
        {
            loadFinished = false;
            for (int i = 1000; !loadFinished && i > 0; i--)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// FillText and ClickButton catch their own errors and return text, so a missing field does
        /// not stop the sequence. The outer catch handles failures such as a null Document and
        /// shows the text gathered so far.
        /// </summary>
        public void Login(string email, string pass)
        {
            string resultString ="";

            try
            {
                HtmlElementCollection htmlElementCollection = webBrowser.Document.All;

                HtmlElement currentHtmlElement = FindControlByName("email", htmlElementCollection);
                resultString = FillText(currentHtmlElement, email);

                currentHtmlElement = FindControlByName("pass", htmlElementCollection);
                resultString += FillText(currentHtmlElement, pass);

                currentHtmlElement = FindControlByName("login", htmlElementCollection);
                resultString += ClickButton(webBrowser, currentHtmlElement);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n" + resultString);
            }

        }

        /// <summary>
        /// Returns true when any element has the id confirm_grant_form; an error shows a message
        /// box and returns false.
        /// </summary>
        public bool PermissionsDetect()
        {
            bool needPermission = false;
            try
            {
                HtmlElementCollection htmlElementCollection = webBrowser.Document.All;

                HtmlElement currentHtmlElement = null;

                foreach (HtmlElement htmlElement in htmlElementCollection)
                {
                    if (!string.IsNullOrEmpty(htmlElement.OuterHtml))
                    {
                        if (htmlElement.GetAttribute("id") == "confirm_grant_form")
                        {
                            currentHtmlElement = htmlElement;
                        }
                    }
                }

                if (currentHtmlElement != null)
                {
                    needPermission = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return needPermission;
        }

        /// <summary>
        /// Repeats the search from PermissionsDetect, then calls the matching DOM element's submit
        /// method through reflection; no match or any error is silently ignored.
        /// </summary>
        public void Permissions()
        {
            try
            {
                HtmlElementCollection htmlElementCollection2 = webBrowser.Document.All;
                HtmlElement currentHtmlElement2 = null;

                foreach (HtmlElement htmlElement in htmlElementCollection2)
                {
                    if (!string.IsNullOrEmpty(htmlElement.OuterHtml))
                    {
                        if (htmlElement.GetAttribute("id") == "confirm_grant_form")
                        {
                            currentHtmlElement2 = htmlElement;
                        }
                    }
                }
                try
                {
                    if (currentHtmlElement2 != null)
                    {
                        object domElement = currentHtmlElement2.DomElement;
                        MethodInfo method1 = domElement.GetType().GetMethod("submit");
                        method1.Invoke(domElement, new object[] { });
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Returns the first element whose name equals the trimmed argument, skipping elements with
        /// empty outer HTML, or null when none matches.
        /// </summary>
        private HtmlElement FindControlByName(string name, HtmlElementCollection listOfHtmlControls)
        {
            foreach (HtmlElement element in listOfHtmlControls)
            {
                if (!string.IsNullOrEmpty(element.OuterHtml))
                {
                    if (element.Name == name.Trim())
                        return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first input element whose type attribute is submit, or null.
        /// </summary>
        private static HtmlElement getSubmitButton(HtmlDocument document)
        {
            HtmlElementCollection inputTags = document.GetElementsByTagName("input");
            foreach (HtmlElement element in inputTags)
            {
                string type = element.GetAttribute("type");
                if (type == "submit") return element;
            }
            return null;
        }

        /// <summary>
        /// A null element or one that rejects InnerText is caught and reported in the returned
        /// string, so callers never see an exception.
        /// </summary>
        public string FillText(HtmlElement element, string valueToFill)
        {
            try
            {
                element.InnerText = valueToFill;
            }
            catch (Exception ex)
            {
                return string.Format("Unable to fill value in input field: {0}", ex.Message);
            }

            return "Text box was field with value: " + valueToFill + "\n";
        }

        /// <summary>
        /// Attaches its own DocumentCompleted handler with a local flag, invokes the DOM element's
        /// click method, and waits up to 500 rounds of 100 ms. The anonymous handler is never
        /// detached from the browser. It returns fixed text, or the exception text on failure.
        /// </summary>
        public string ClickButton(WebBrowser browser, HtmlElement btn)
        {
            bool loadFinished = false;
            int timeout = 500;
            try
            {
                browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(
                  delegate(object wbsender, WebBrowserDocumentCompletedEventArgs wbe)
                  {
                      loadFinished = true;
                  }
                );

                
                object domElement = btn.DomElement;
                MethodInfo method = domElement.GetType().GetMethod("click");
                method.Invoke(domElement, new object[] { });

                for (; !loadFinished && timeout > 0; timeout--)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
                return string.Format("Button {0} clicked", "!");
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        /// <summary>
        /// Returns the email field's InnerText, or an empty string if anything fails, such as the
        /// field being absent.
        /// </summary>
        public string getUserEmail()
        {
            string retEmail = "";
            try
            {
                HtmlElementCollection htmlElementCollection = webBrowser.Document.All;

                HtmlElement currentHtmlElement = FindControlByName("email", htmlElementCollection);
                retEmail = currentHtmlElement.InnerText;
                
            }catch(Exception)
            {
            }
            return retEmail;
        }

    }
}

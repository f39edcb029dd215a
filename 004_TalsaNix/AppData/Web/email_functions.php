<?php
// Shared code of the subscribe and unsubscribe pages made by the page generator: the form, its
// checks and the two e-mails. The request goes to the list's mailbox from the visitor's address,
// with the list's command word as subject, where the program's incoming data reads it; the visitor
// gets a confirmation. "smtp" mode sends through PHPMailer (PHPMailer-master beside the page).

function ema_send($from, $to, $subject, $body, $replyTo = "")
{
    global $emailFrom, $smtpMode, $smtpHost, $smtpPort, $smtpSecure, $smtpAuth, $smtpUsername, $smtpPassword;
    if (strtolower($smtpMode) == "smtp") {
        require_once __DIR__ . "/PHPMailer-master/src/Exception.php";
        require_once __DIR__ . "/PHPMailer-master/src/PHPMailer.php";
        require_once __DIR__ . "/PHPMailer-master/src/SMTP.php";
        $mail = new PHPMailer\PHPMailer\PHPMailer(true);
        try {
            $mail->isSMTP();
            $mail->Host = $smtpHost;
            $mail->Port = $smtpPort;
            $mail->SMTPSecure = $smtpSecure;
            $mail->SMTPAuth = (bool)$smtpAuth;
            $mail->Username = $smtpUsername;
            $mail->Password = $smtpPassword;
            $mail->CharSet = "UTF-8";
            $mail->Sender = $emailFrom;
            $mail->setFrom($from, "", false);
            if ($replyTo != "") {
                $mail->addReplyTo($replyTo);
            }
            $mail->addAddress($to);
            $mail->Subject = $subject;
            $mail->Body = $body;
            return $mail->send();
        } catch (Exception $e) {
            return false;
        }
    }
    $headers = "From: " . $from . "\r\n";
    if ($replyTo != "") {
        $headers .= "Reply-To: " . $replyTo . "\r\n";
    }
    $headers .= "MIME-Version: 1.0\r\nContent-Type: text/plain; charset=UTF-8";
    return mail($to, "=?UTF-8?B?" . base64_encode($subject) . "?=", $body, $headers, "-f" . $emailFrom);
}

function ema_html($text)
{
    return htmlspecialchars($text, ENT_QUOTES, "UTF-8");
}

function ema_page($fields)
{
    global $pageTitle, $pageLogoURL, $backText, $backURL, $pageSubmitText, $pageDescription,
        $resultSuccess, $resultEmptyEmail, $resultIncorrectEmail, $recipientAddress, $recipientSubject,
        $confirmationFromAddress, $confirmationSubject, $confirmationMessageBody, $unsubscribeURL;
    $useCaptcha = in_array("captcha", $fields);
    if ($useCaptcha) {
        include_once __DIR__ . "/inc_captcha.php";
        session_start();
    }
    $email = trim(isset($_POST["email"]) ? $_POST["email"] : "");
    $name = trim(isset($_POST["name"]) ? $_POST["name"] : "");
    $message = "";
    $done = false;
    if ($_SERVER["REQUEST_METHOD"] == "POST") {
        if ($email == "") {
            $message = $resultEmptyEmail;
        } elseif (!filter_var($email, FILTER_VALIDATE_EMAIL)) {
            $message = $resultIncorrectEmail;
        } elseif ($useCaptcha && !ema_captcha_ok(isset($_POST["captcha"]) ? $_POST["captcha"] : "")) {
            $message = EMA_CAPTCHA_WRONG;
        } else {
            $request = "E-mail: " . $email . "\r\n";
            if ($name != "") {
                $request .= "Name: " . $name . "\r\n";
            }
            ema_send($email, $recipientAddress, $recipientSubject, $request);
            if ($confirmationFromAddress != "") {
                $body = $confirmationMessageBody;
                if (isset($unsubscribeURL) && $unsubscribeURL != "") {
                    $body .= "\r\n\r\n" . $unsubscribeURL;
                }
                ema_send($confirmationFromAddress, $email, $confirmationSubject, $body);
            }
            $message = $resultSuccess;
            $done = true;
        }
    }
    echo "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" . ema_html($pageTitle) . "</title>";
    echo "<link rel=\"stylesheet\" href=\"emasubscribe.css\"></head>\n<body>\n";
    if ($pageLogoURL != "") {
        echo "<img class=\"logo\" src=\"" . ema_html($pageLogoURL) . "\" alt=\"\">\n";
    }
    echo "<h1>" . ema_html($pageTitle) . "</h1>\n<div class=\"description\">" . ema_html($pageDescription) . "</div>\n";
    if ($message != "") {
        echo "<p class=\"result\">" . ema_html($message) . "</p>\n";
    }
    if (!$done) {
        echo "<form method=\"post\">\n<p><label>E-mail<br><input type=\"email\" name=\"email\" value=\"" . ema_html($email) . "\"></label></p>\n";
        if (in_array("name", $fields)) {
            echo "<p><label>Name<br><input type=\"text\" name=\"name\" value=\"" . ema_html($name) . "\"></label></p>\n";
        }
        if ($useCaptcha) {
            ema_captcha_new();
            echo "<p><img src=\"captcha/captcha.php\" alt=\"\"><br><label>" . EMA_CAPTCHA_LABEL . "<br><input type=\"text\" name=\"captcha\"></label></p>\n";
        }
        echo "<p><input type=\"submit\" value=\"" . ema_html($pageSubmitText) . "\"></p>\n</form>\n";
    }
    echo "<div id=\"backToMainPage\"><a href=\"" . ema_html($backURL) . "\">" . ema_html($backText) . "</a></div>\n</body></html>\n";
}
?>
